/*
 * Wraps a host parameter and forwards its reads in each storage form and its typed setters. Object
 * results such as the owning element, id and definition come back through Utils.Wrap. Doubles,
 * ints and strings pass through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Parameter and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Parameter), typeof(IParameter), typeof(Parameter))]
    public class Parameter : APIObject, IParameter
    {
        public Parameter(DB.Parameter parameter)
            : base(parameter)
        {
        }

        protected Parameter()
            : base((DB.APIObject)null)
        {
        }

        public DB.Parameter RvtParameter => (DB.Parameter)RvtAPIObject;

        public IElement Element => Utils.Wrap<IElement>(RvtParameter.Element);

        public Guid Guid => RvtParameter.GUID;

        public bool HasValue => RvtParameter.HasValue;

        public IElementId Id => Utils.Wrap<IElementId>(RvtParameter.Id);

        public IDefinition Definition => Utils.Wrap<IDefinition>(RvtParameter.Definition);

        /// <summary>
        /// Numeric enum cast: the host member's underlying number is kept.
        /// </summary>
        public StorageType StorageType => (StorageType)RvtParameter.StorageType;

        public double AsDouble() => RvtParameter.AsDouble();

        public IElementId AsElementId() => Utils.Wrap<IElementId>(RvtParameter.AsElementId());

        public int AsInteger() => RvtParameter.AsInteger();

        public string AsString() => RvtParameter.AsString();

        public string AsValueString() => RvtParameter.AsValueString();

        /// <summary>
        /// The overload is chosen by static type: Set(5) picks the int overload and Set(5.0) the
        /// double one. Set(null) does not compile, because both string and IElementId fit. This id
        /// overload converts with an as cast, so a value that is not an ElementId reaches the host
        /// as null.
        /// </summary>
        public bool Set(IElementId value) => RvtParameter.Set(Convert.getRevitObject(value) as DB.ElementId);

        public bool Set(double value) => RvtParameter.Set(value);

        public bool Set(string value) => RvtParameter.Set(value);

        public bool Set(int value) => RvtParameter.Set(value);

        public bool SetValueString(string value) => RvtParameter.SetValueString(value);
    }
}
