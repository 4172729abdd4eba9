/*
 * Adapts a host DefinitionGroup to IDefinitionGroup through the APIObject base. Name is forwarded
 * unchanged and Definitions is wrapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host DefinitionGroup and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.DefinitionGroup), typeof(IDefinitionGroup), typeof(DefinitionGroup))]
    public class DefinitionGroup : APIObject, IDefinitionGroup
    {
        public DefinitionGroup(DB.DefinitionGroup definitionGroup)
            : base(definitionGroup)
        {
        }

        protected DefinitionGroup()
            : base((DB.APIObject)null)
        {
        }

        public DB.DefinitionGroup RvtDefinitionGroup => (DB.DefinitionGroup)RvtAPIObject;

        /// <summary>
        /// Wrapped on each read, so callers see the host's definitions only through IDefinitions.
        /// </summary>
        public IDefinitions Definitions => Utils.Wrap<IDefinitions>(RvtDefinitionGroup.Definitions);

        public string Name => RvtDefinitionGroup.Name;
    }
}
