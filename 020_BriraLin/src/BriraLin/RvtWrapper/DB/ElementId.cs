using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host ElementId and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.ElementId), typeof(IElementId), typeof(ElementId))]
    public class ElementId : IElementId
    {
        public DB.ElementId RvtElementId { get; private set; }

        public ElementId(DB.ElementId elementId)
        {
            RvtElementId = elementId;
        }

        public ElementId(int id)
            : this(new DB.ElementId(id))
        {
        }

        /// <summary>
        /// For callers that set the host id afterwards, through basis.
        /// </summary>
        public ElementId()
        {
        }

        /// <summary>The host id under the names the other wrappers read it by.</summary>
        public DB.ElementId ARvtElementId => RvtElementId;
        public DB.ElementId Element_Id => RvtElementId;
        public DB.ElementId basis { get => RvtElementId; set => RvtElementId = value; }

        internal static ElementId New(DB.ElementId elementId) => elementId == null ? null : new ElementId(elementId);

        internal static T CreateAPIObject<T>(DB.ElementId elementId) where T : ElementId => (T)New(elementId);

        public static implicit operator DB.ElementId(ElementId elementId) => elementId?.RvtElementId;

        public int IntegerValue => RvtElementId.IntegerValue;

        /// <summary>Whether the id names an element (is not the invalid id).</summary>
        public bool IsValidObject => RvtElementId != null && RvtElementId != DB.ElementId.InvalidElementId;

        /// <summary>
        /// Two ids are equal when they hold the same value, as the host's ids are.
        /// </summary>
        public override bool Equals(object obj) => obj is IElementId other && other.IntegerValue == IntegerValue;

        public override int GetHashCode() => IntegerValue;

        public override string ToString() => RvtElementId.ToString();
    }
}
