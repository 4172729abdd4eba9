/*
 * Builds the ground geometry of a DiMian form: its side curves, its lowest face, and a deduction
 * solid used for rolled-material floors. AnalysisGeometryItself reads MainForm and
 * GeometryDocument and derives the floor solid. It then raises the side curve nearest MainForm to
 * two heights and turns each copy into a sketch-based solid. Both solids are optionally trimmed by
 * shifted copies, then unioned. The three properties are filled only by that method and stay unset
 * until it runs.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RAC.Geometry.Core.ZhuangShiGeometries;
using BriraLin.RAC.Geometry.QiangGeometries;
using BriraLin.RAC.Geometry.Geometry.ZhuangShiGeometries;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.ZhuangShiGeometries
{
    public class DiMianGeometry : BaseGeometry, IDiMianGeometry
    {
        public IList<ICurve> SideCurves { get; private set; }
        public IFace GroundFace { get; private set; }
        public ISolid JuanBianTempDeductSolid { get; private set; }  //卷材地面用扣减体

        public override void AnalysisGeometryItself()
        {            
            var form = this.MainForm;
            var document = this.GeometryDocument;

            ISolid dimianSolid = QiangMainGeometry.GetDiMianSolid(form, document);
            var dimianSideCurves = document.get_SideCurves(dimianSolid);
            // The face with the lowest Z becomes the ground face and is also intersected with the
            // top face below.
            IFace dimianGroundFace = document.get_MinZFace(dimianSolid);

            this.GroundFace = dimianGroundFace;

            #region 卷材地面用扣减体
            ICurve waiSideCurve = document.get_SideCurveMostCloseToCurve(dimianSideCurves, this.MainForm);
            // Point where the bottom and top faces meet; the side curve closest to it, and that
            // curve's related side curve, decide whether trimming applies.
            XYZ jtPt = document.get_Intersection(dimianGroundFace, document.get_MaxZFace(dimianSolid));
            ICurve jtCurve = document.get_SideCurveMostCloseToPoint(dimianSideCurves, jtPt);
            ICurve zhijtCrv = document.get_RelatedSideCurve(dimianSideCurves, jtCurve);

            // The offset is the difference of the two phase parameter values plus 100/304.8 (about
            // 0.328). The second copy below uses 50/304.8 (about 0.164), so the two raised curves
            // end up about 0.164 apart in Z.
            double juanbianheight = form.get_Parameter(BuiltInParameter.PHASE_CREATED).AsDouble() -
                form.get_Parameter(BuiltInParameter.PHASE_DEMOLISHED).AsDouble() + 100 / 304.8;
            XYZ translationVec = new XYZ(0, 0, juanbianheight);
            ITransform translation = document.get_Transform(translationVec);
            ICurve juanbianCurve1 = document.CreateTransformed(waiSideCurve, translation);

            juanbianheight = form.get_Parameter(BuiltInParameter.PHASE_CREATED).AsDouble() -
                form.get_Parameter(BuiltInParameter.PHASE_DEMOLISHED).AsDouble() + 50 / 304.8;
            translationVec = new XYZ(0, 0, juanbianheight);
            translation = document.get_Transform(translationVec);
            ICurve juanbianCurve2 = document.CreateTransformed(waiSideCurve, translation);


            SideSketch juanbianSketch1 = document.CreateSideSketch(juanbianCurve1, true);
            SideSketch juanbianSketch2 = document.CreateSideSketch(juanbianCurve2, true);
            Solid juanBianTempDeductSolid1 = document.CreateSketchBasedFamilySolid(juanbianSketch1);
            Solid juanBianTempDeductSolid2 = document.CreateSketchBasedFamilySolid(juanbianSketch2);


            // Only when a related side curve exists, both raised curves are shifted by their
            // distance to it, against its perpendicular direction. Solids from the shifted copies
            // are then subtracted from the first ones.
            if (zhijtCrv != null)
            {
                double jtdist = document.get_Distance(waiSideCurve, zhijtCrv);

                XYZ jtVec = document.get_垂线方向(zhijtCrv);
                XYZ wzVec = new XYZ(-jtVec.X, -jtVec.Y, -jtVec.Z);
                juanbianCurve1 = document.CreateTransformed(juanbianCurve1, document.get_Transform(wzVec.Multiply(jtdist)));
                juanbianCurve2 = document.CreateTransformed(juanbianCurve2, document.get_Transform(wzVec.Multiply(jtdist)));
                juanbianSketch1 = document.CreateSideSketch(juanbianCurve1, true);
                juanbianSketch2 = document.CreateSideSketch(juanbianCurve2, true);
                Solid juanBianTempDeductSolid11 = document.CreateSketchBasedFamilySolid(juanbianSketch1); //计算上边卷材用扣除体
                Solid juanBianTempDeductSolid22 = document.CreateSketchBasedFamilySolid(juanbianSketch2);

                juanBianTempDeductSolid1 = document.BooleanOperation(juanBianTempDeductSolid1, juanBianTempDeductSolid11, BooleanOperationsType.Difference);
                juanBianTempDeductSolid2 = document.BooleanOperation(juanBianTempDeductSolid2, juanBianTempDeductSolid22, BooleanOperationsType.Difference);
            }

            // Both pieces are unioned into the solid from CreateUnitySolid, so
            // JuanBianTempDeductSolid holds a single solid.
            Solid juanbianSolid = document.CreateUnitySolid();
            juanbianSolid = document.BooleanOperation(juanbianSolid, juanBianTempDeductSolid1, BooleanOperationsType.Union);
            juanbianSolid = document.BooleanOperation(juanbianSolid, juanBianTempDeductSolid2, BooleanOperationsType.Union);
            this.JuanBianTempDeductSolid = juanbianSolid;
            #endregion

            // Assigned last, so if an earlier step throws, SideCurves keeps its previous value
            // while GroundFace may already be updated.
            this.SideCurves = dimianSideCurves;

        }
    }
}
