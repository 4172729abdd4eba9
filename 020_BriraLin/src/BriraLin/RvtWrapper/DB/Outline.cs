/*
 * Wraps a host box defined by a minimum and a maximum point and forwards the emptiness,
 * containment and intersection tests to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Outline and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Outline), typeof(IOutLine), typeof(OutLine))]
    public class OutLine : APIObject, IOutLine
    {
        public OutLine(DB.Outline outline)
            : base(outline)
        {
        }

        protected OutLine()
            : base((DB.APIObject)null)
        {
        }

        public DB.Outline RvtOutline => (DB.Outline)RvtAPIObject;

        /// <summary>
        /// Converts both points with ToRevitXYZ, builds a new host Outline from them and passes it
        /// to the wrapping constructor.
        /// </summary>
        public OutLine(XYZ minimumPoint, XYZ maximumPoint)
            : this(new DB.Outline(minimumPoint.ToRevitXYZ(), maximumPoint.ToRevitXYZ()))
        {
        }

        public bool IsEmpty => RvtOutline.IsEmpty;

        /// <summary>
        /// The other outline is converted with an as cast and the tolerance is passed unchanged.
        /// Intersects uses the same conversion.
        /// </summary>
        public bool ContainsOtherOutline(IOutLine other, double tolerance) => RvtOutline.ContainsOtherOutline(Convert.getRevitObject(other) as DB.Outline, tolerance);

        public bool Intersects(IOutLine other, double tolerance) => RvtOutline.Intersects(Convert.getRevitObject(other) as DB.Outline, tolerance);
    }
}
