/*
 * Adapts a host Definition to IDefinition through the APIObject base. Name is forwarded as is, and
 * the three enum properties are cast from the host's values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Definition and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Definition), typeof(IDefinition), typeof(Definition))]
    public class Definition : APIObject, IDefinition
    {
        public Definition(DB.Definition definition)
            : base(definition)
        {
        }

        protected Definition()
            : base((DB.APIObject)null)
        {
        }

        public DB.Definition RvtDefinition => (DB.Definition)RvtAPIObject;

        /// <summary>
        /// Enum casts keep the underlying number, so UnitType, BuiltInParameterGroup and
        /// ParameterType in this layer must number their members exactly as the host does. The same
        /// holds for the two casts below.
        /// </summary>
        public UnitType UnitType => (UnitType)RvtDefinition.UnitType;

        public BuiltInParameterGroup ParameterGroup => (BuiltInParameterGroup)RvtDefinition.ParameterGroup;

        public ParameterType ParameterType => (ParameterType)RvtDefinition.ParameterType;

        public string Name => RvtDefinition.Name;
    }
}
