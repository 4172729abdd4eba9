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

        public void set_DefinesSlope(IModelCurve p0, bool p1) => RvtFootPrintRoof.set_DefinesSlope(Convert.getRevitObject(p0) as DB.ModelCurve, p1);

        public void set_Offset(IModelCurve p0, double p1) => RvtFootPrintRoof.set_Offset(Convert.getRevitObject(p0) as DB.ModelCurve, p1);

        public void set_SlopeAngle(IModelCurve p0, double p1) => RvtFootPrintRoof.set_SlopeAngle(Convert.getRevitObject(p0) as DB.ModelCurve, p1);
    }
}
