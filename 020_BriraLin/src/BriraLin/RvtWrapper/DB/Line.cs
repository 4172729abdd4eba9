/*
 * Wraps a Revit line curve and gives static factories for bound and unbound lines. Both factories
 * convert wrapper points to host points and wrap the created line. Direction and origin are
 * converted back on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Line and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Line), typeof(ILine), typeof(Line))]
    public class Line : Curve, ILine
    {
        public Line(DB.Line line)
            : base(line)
        {
        }

        protected Line()
            : base((DB.Curve)null)
        {
        }

        public DB.Line RvtLine => (DB.Line)RvtAPIObject;

        /// <summary>
        /// The two endpoints become the ends of the line. The host decides whether it accepts
        /// points that are too close together.
        /// </summary>
        public static ILine CreateBound(XYZ endpoint1, XYZ endpoint2) => Utils.Wrap<ILine>(DB.Line.CreateBound(endpoint1.ToRevitXYZ(), endpoint2.ToRevitXYZ()));

        public static ILine CreateUnbound(XYZ origin, XYZ direction) => Utils.Wrap<ILine>(DB.Line.CreateUnbound(origin.ToRevitXYZ(), direction.ToRevitXYZ()));

        public XYZ Direction => Utils.Convert(RvtLine.Direction);

        public XYZ Origin => Utils.Convert(RvtLine.Origin);
    }
}
