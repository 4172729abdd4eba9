/*
 * Exposes a host ellipse on top of Curve. Its center, normal and axis directions are converted
 * with Utils.Convert, and its two radii are passed through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Ellipse and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Ellipse), typeof(IEllipse), typeof(Ellipse))]
    public class Ellipse : Curve, IEllipse
    {
        public Ellipse(DB.Ellipse ellipse)
            : base(ellipse)
        {
        }

        protected Ellipse()
            : base((DB.Curve)null)
        {
        }

        public DB.Ellipse RvtEllipse => (DB.Ellipse)RvtAPIObject;

        public XYZ Center => Utils.Convert(RvtEllipse.Center);

        public XYZ Normal => Utils.Convert(RvtEllipse.Normal);

        /// <summary>
        /// RadiusX is measured along XDirection and RadiusY along YDirection, and the host's values
        /// are returned unchanged.
        /// </summary>
        public double RadiusX => RvtEllipse.RadiusX;

        public double RadiusY => RvtEllipse.RadiusY;

        public XYZ XDirection => Utils.Convert(RvtEllipse.XDirection);

        public XYZ YDirection => Utils.Convert(RvtEllipse.YDirection);
    }
}
