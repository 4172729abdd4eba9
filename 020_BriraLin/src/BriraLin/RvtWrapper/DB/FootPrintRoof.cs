/*
 * Wraps a Revit footprint roof. It exposes its curtain grids and the per-curve setters that
 * control slope definition, offset and slope angle. Each setter converts the wrapper model curve
 * to its host curve before calling the host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FootPrintRoof and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FootPrintRoof), typeof(IFootPrintRoof), typeof(FootPrintRoof))]
    public class FootPrintRoof : RoofBase, IFootPrintRoof
    {
        public FootPrintRoof(DB.FootPrintRoof footPrintRoof)
            : base(footPrintRoof)
        {
        }

        protected FootPrintRoof()
            : base((DB.RoofBase)null)
        {
        }

        public DB.FootPrintRoof RvtFootPrintRoof => (DB.FootPrintRoof)RvtElement;

        public ICurtainGridSet CurtainGrids => Utils.Wrap<ICurtainGridSet>(RvtFootPrintRoof.CurtainGrids);

        /// <summary>
        /// The curve should be one of the roof's footprint model curves. A wrapper that does not
        /// map to a host ModelCurve is passed as null.
        /// </summary>
        public void set_DefinesSlope(IModelCurve curve, bool value) => RvtFootPrintRoof.set_DefinesSlope(Convert.getRevitObject(curve) as DB.ModelCurve, value);

        public void set_Offset(IModelCurve curve, double value) => RvtFootPrintRoof.set_Offset(Convert.getRevitObject(curve) as DB.ModelCurve, value);

        public void set_SlopeAngle(IModelCurve curve, double value) => RvtFootPrintRoof.set_SlopeAngle(Convert.getRevitObject(curve) as DB.ModelCurve, value);
    }
}
