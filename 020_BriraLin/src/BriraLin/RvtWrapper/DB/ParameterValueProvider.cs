/*
 * Wraps a host filterable value provider that is identified by a parameter's element id. That id
 * can be read and replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host ParameterValueProvider and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.ParameterValueProvider), typeof(IParameterValueProvider), typeof(ParameterValueProvider))]
    public class ParameterValueProvider : FilterableValueProvider, IParameterValueProvider
    {
        public ParameterValueProvider(DB.ParameterValueProvider parameterValueProvider)
            : base(parameterValueProvider)
        {
        }

        protected ParameterValueProvider()
            : base((DB.FilterableValueProvider)null)
        {
        }

        /// <summary>
        /// Casts the object held by the FilterableValueProvider base rather than an element, and
        /// throws InvalidCastException for any other provider kind.
        /// </summary>
        public DB.ParameterValueProvider RvtParameterValueProvider => (DB.ParameterValueProvider)RvtFilterableValueProvider;

        /// <summary>
        /// Converts the id with ToRvtDb_ElementId and builds a new host provider for it.
        /// </summary>
        public ParameterValueProvider(IElementId parameter)
            : this(new DB.ParameterValueProvider(parameter.ToRvtDb_ElementId()))
        {
        }

        public IElementId Parameter
        {
            get { return Utils.Wrap<IElementId>(RvtParameterValueProvider.Parameter); }
            // Uses an as cast, so a value that is not an ElementId is assigned as null.
            set { RvtParameterValueProvider.Parameter = Convert.getRevitObject(value) as DB.ElementId; }
        }
    }
}
