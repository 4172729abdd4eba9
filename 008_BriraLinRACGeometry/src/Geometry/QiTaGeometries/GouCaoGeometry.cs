/*
 * Splits a furniture family instance into groove part solids and records each part's bottom and
 * top levels and the faces clipped from it. AnalysisGeometryItself drives the flow. It hands the
 * current document to GouCaoSolidUtility, fetches the part solids, and runs level analysis, then
 * the vertical, longitudinal and cutting steps on each result in that order. State is shared
 * through SolidResults and through each AnalysisGouCaoSolidResult, whose TopLevel, BottomLevel and
 * ClipingFaceList the steps read and write. Section curves come from the bottom face or a side
 * profile curve, and points stepped along them or down the height drive the crops and slices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Geometry.Core.QiTaGeometries;
using BriraLin.RvtWrapper.Core.DB;



namespace BriraLin.RAC.Geometry.Geometry.QiTaGeometries
{
    public partial class GouCaoGeometry : BaseGeometry,IGouCaoGeometry
    {
        /// <summary>
        /// Holds whatever GetFurnitureSolid last returned; it is only assigned for furniture
        /// instances, so it keeps its earlier value (null at first) otherwise.
        /// </summary>
        private IList<AnalysisGouCaoSolidResult> furnitureSolidResults;
        private IFace bottomFace;
        private IList<ICurve> sectionCurves;
        private IList<ICurve> profileCurves;
        private IList<ICurve> pathCurves;
        private IList<ICurve> edgeCurves;
        private IList<ICurve> bottomCurves;
        private IList<ICurve> topCurves;

        /// <summary>
        /// 沟槽实体结果集
        /// </summary>
        public IList<AnalysisGouCaoSolidResult> SolidResults { get { return furnitureSolidResults; } }

        public override void AnalysisGeometryItself()
        {
            //构件子实体模型分析，以下方法需要根据不同类型的构件进行针对性的处理；
            var familyInstance = this.HostElement as IFamilyInstance;
            // The category id is compared as a string with the string form of
            // RevitCategory.Furniture; an element that is no family instance gives a null
            // category, which cannot match.
            var category = familyInstance == null ? null : familyInstance.GetCategory().Id.ToString();
            // The document is set on the utility type itself rather than per call, so it has to be
            // assigned before GetFurnitureSolid runs.
            GouCaoSolidUtility.CurrentDocument = CurrentDocument;
            // Only furniture-category instances are analysed; any other category (or an element that is
            // no family instance) leaves the results untouched.
            if (category == RevitCategory.Furniture.ToString())//家具
            {
                this.furnitureSolidResults = GouCaoSolidUtility.GetFurnitureSolid(familyInstance);
                // A null or empty result set skips all per-part analysis.
                if (this.furnitureSolidResults != null && this.furnitureSolidResults.Any())
                {
                    foreach (var solidResult in this.furnitureSolidResults)
                    {
                        // Levels must be filled first, because LogitudinalStructure compares
                        // TopLevel with BottomLevel to choose its section curves.
                        this.AnalysisLevel(solidResult);
                        this.VerticalStructure(solidResult.PartSolid);
                        this.LogitudinalStructure(solidResult);
                        this.CuttingStructure(solidResult);
                    }
                }
            }
        }

        private void AnalysisLevel(AnalysisGouCaoSolidResult c)
        {
            c.BottomLevel = GouCaoSolidUtility.GetBottomLevelByBottomFace(c.BottomFace);
            // TopLevel is derived from TopFace through GetBottomLevelByTopFace, and BottomLevel
            // from BottomFace; the pair decides which side of the profile is treated as the
            // section side.
            c.TopLevel = GouCaoSolidUtility.GetBottomLevelByTopFace(c.TopFace);
        }

        /// <summary>
        /// 横切构件
        /// </summary>
        /// <param name="c"></param>
        private void TransversalStructure(AnalysisGouCaoSolidResult c)
        {
            var isCircular = false;//是否为圆形
            var fanType = "";//扇形裁剪类型
            var topLevel = c.TopLevel;//顶层标高
            var curves = new List<ICurve>();
            var sectionLine = new List<ICurve>();
            var faceList = new List<IFace>();
            var face = c.BottomFace;
            var bottomLevel = c.BottomLevel;//底层标高
            // All edge loops of the bottom face are flattened into one list. Four curves are
            // handled as a rectangle and three as a round shape; any other count leaves
            // sectionLine empty.
            var edgeCurveArray = face.GetPrimitiveEdgeLoops().SelectMany(x => x);
            curves = edgeCurveArray.Select(x => x.AsCurve()).ToList();

            #region 获取矩形的朝向
            if (curves.Count == 4)
            {
                // Keeps only the edges whose length matches the first edge within
                // BaseLimitValueMinPrecision, ordered by Madp; for a square all four remain.
                var rectangulars = curves.Where(n => Math.Abs(n.Length - curves[0].Length) <= VertifyExtension.BaseLimitValueMinPrecision)
                     .OrderBy(x => x.Madp()).ToList();
                // With the top above the bottom, positions 0 and 2 are compared, otherwise 1 and
                // 3; the curve with the smaller Madp is reversed and that result becomes
                // sectionLine.
                if (topLevel > bottomLevel)
                {
                    sectionLine = rectangulars[0].Madp() < rectangulars[2].Madp() ? rectangulars[0].GetReverse() : rectangulars[2].GetReverse();
                }
                else
                {
                    sectionLine = rectangulars[1].Madp() < rectangulars[3].Madp() ? rectangulars[1].GetReverse() : rectangulars[3].GetReverse();
                }
            }
            #endregion

            #region 获取圆形的朝向
            if (curves.Count == 3)
            {
                isCircular = true;
                if (topLevel > bottomLevel)
                {
                    // All three branches give the same result, the reversed non-line curves; if
                    // none of the three curves is a line, sectionLine stays empty.
                    if (curves[0].IsLine)
                    {
                        sectionLine = curves.Where(x => x.IsCurve).SelectMany(x => x.GetReverse()).ToList();
                    }
                    else if (curves[1].IsLine)
                    {
                        sectionLine = curves.Where(x => x.IsCurve).SelectMany(x => x.GetReverse()).ToList();
                    }
                    else if (curves[2].IsLine)
                    {
                        sectionLine = curves.Where(x => x.IsCurve).SelectMany(x => x.GetReverse()).ToList();
                    }
                }
                else
                {
                    sectionLine = curves.Where(x => x.IsLine).ToList();
                }
            }
            #endregion

            #region 裁切
            // The translation is anchored at the bottom face's Madp, so dis * ZAxis is an offset
            // measured from that point.
            var transformBeam = TransformExtension.CreateTranslation(c.BottomFace.Madp());
            // Probes from topLevel down to the mid height in steps of 80. For top 1000 and bottom
            // 200 the limit is 600, so dis takes 1000, 920, …, 600.
            for (var dis = topLevel; dis >= bottomLevel + (Math.Abs(topLevel - bottomLevel) / 2); dis = dis - 80.0)
            {
                // Each probe is projected back onto the bottom face, and the projected point is
                // what gets tested against the part solid.
                var point = c.BottomFace.Project(transformBeam.OfPoint(dis * XYZExtension.ZAxis())).Point;
                // Only the results -1 and 1 are handled; any other value just moves on to the next
                // probe.
                switch (GouCaoSolidUtility.VerifyDirection(point.Truning(), c.PartSolid))
                {
                    case -1:
                        // fanType is only set by an earlier 1 result, so a -1 on the first probe
                        // matches no case and the method ends without cropping.
                        switch (fanType)
                        {
                            case "Up":
                                {
                                    switch (GouCaoSolidUtility.VerifyDirection(sectionLine[1].Madp(), c.PartSolid))
                                    {
                                        case -1:
                                            // A -1 result for sectionLine[1] crops with that
                                            // single curve. A non-null face is stored under the
                                            // "Angle" key and the method ends.
                                            var topSolidFace = this.SolidCrop(c.BottomFace, sectionLine[1], isClockWise: true, isPositive: false);
                                            if (topSolidFace != null)
                                            {
                                                faceList.Add(topSolidFace);
                                                c.ClipingFaceList.Add(Tuple.Create("Angle", new List<IFace> { topSolidFace }));
                                                // TopLevel is lowered to the probe's Z so that later
                                                // steps see the cropped height.
                                                c.TopLevel = point.Z;
                                                return;
                                            }
                                            break;
                                        case 1:
                                            // A 1 result crops between both section curves up to
                                            // the current TopLevel. Only a non-empty list is
                                            // stored, and the switch then reaches the return
                                            // below.
                                            faceList = this.SolidCrop(c.BottomFace, sectionLine[0], sectionLine[1], false, c.TopLevel);
                                            if (faceList != null && faceList.Any())
                                            {
                                                c.ClipingFaceList.Add(Tuple.Create("Angle", faceList));
                                                c.TopLevel = point.Z;
                                                break;
                                            }
                                            break;
                                    }
                                }
                                break;
                            case "Down":
                                {
                                    switch (GouCaoSolidUtility.VerifyDirection(sectionLine[0].Madp(), c.PartSolid))
                                    {
                                        case -1:
                                            // Mirrors the Up case, but tests and crops with
                                            // sectionLine[0].
                                            var bottomSolidFace = this.SolidCrop(c.BottomFace, sectionLine[0], isClockWise: true, isPositive: false);
                                            if (bottomSolidFace != null)
                                            {
                                                faceList.Add(bottomSolidFace);
                                                c.ClipingFaceList.Add(Tuple.Create("Angle", new List<IFace> { bottomSolidFace }));
                                                c.TopLevel = point.Z;
                                                return;
                                            }
                                            break;
                                        case 1:
                                            faceList = this.SolidCrop(c.BottomFace, sectionLine[0], sectionLine[1], false, c.TopLevel);
                                            if (faceList != null && faceList.Any())
                                            {
                                                c.ClipingFaceList.Add(Tuple.Create("Angle", faceList));
                                                c.TopLevel = point.Z;
                                                break;
                                            }
                                            break;
                                    }
                                }
                                break;
                        }
                        // Every -1 probe ends the method here, whether or not a crop succeeded.
                        return;
                    case 1:
                        // A 1 result picks the fan direction by comparing the Z of both curves'
                        // Madp; it reads sectionLine[0] and [1], so at least two section curves
                        // are needed.
                        if (sectionLine[0].Madp().Z != sectionLine[1].Madp().Z)
                        {
                            if (sectionLine[0].Madp().Z > sectionLine[1].Madp().Z)
                            {
                                fanType = "Up";
                            }
                            else
                            {
                                fanType = "Down";
                                if (isCircular)
                                {
                                    // Round shapes that turn out to be Down have every section
                                    // curve reversed again, which flips the order the crop calls
                                    // receive.
                                    sectionLine = sectionLine.SelectMany(x => x.GetReverse()).ToList();
                                }
                            }
                        }
                        else
                        {
                            // When both curves lie at the same Z, the tie is broken by distance
                            // from the probe to each curve's point at the non-normalized parameter
                            // 0.5; the farther sectionLine[0] gives Up.
                            var distance0 = sectionLine[0].Evaluate(0.5, false).DistanceTo(point);
                            var distance1 = sectionLine[1].Evaluate(0.5, false).DistanceTo(point);
                            if (distance0 > distance1)
                            {
                                fanType = "Up";
                            }
                            else
                            {
                                fanType = "Down";
                            }
                        }
                        // Combined with the loop's step, the next probe starts at point.Z - 81.
                        dis = point.Z - 1;
                        break;
                }
            }
            #endregion
        }

        /// <summary>
        /// 竖切构件
        /// </summary>
        /// <param name="c"></param>
        private void VerticalStructure(ISolid c)
        {
            var leftBeamProfilCurve = this.GetBeamProfilCurve(c);
            var transform = TransformExtension.CreateTranslation(leftBeamProfilCurve.Madp());
            for (int i = 10; i <=(int)(leftBeamProfilCurve.Length/2.0); i = i +10)
            {
                var point = leftBeamProfilCurve.Project(transform.OfPoint((i * XYZExtension.XAxis()))).Point;
            }
        }

        /// <summary>
        /// 纵切构件
        /// </summary>
        /// <param name="c"></param>
        private void LogitudinalStructure(AnalysisGouCaoSolidResult c)
        {
            var topLevel = c.TopLevel;//顶层标高
            var bottomLevel = c.BottomLevel;//底层标高
            var partSolid = c.PartSolid;
            var curves = new List<ICurve>();
            var sectionLine = new List<ICurve>();
            var beamProfilCurve = GetBeamProfilCurve(partSolid);

            // The side profile curve is re-expressed as curves following the part's bottom face.
            // More than three curves are handled as a rectangle and exactly two as a round shape.
            var edgeCurveArray = beamProfilCurve.AsCurveFollowingFace(c.BottomFace);
            curves = edgeCurveArray.ToList();
            #region 获取矩形的朝向
            if (curves.Count > 3)
            {
                // Filters by the length of the second curve, not the first, and orders the matches
                // by Madp.
                var rectangulars = curves.Where(x => Math.Abs(x.Length - curves[1].Length) <= VertifyExtension.BaseLimitValueMinPrecision)
                    .OrderBy(x => x.Madp()).ToList();
                // Top above bottom takes the two lowest-ordered matches; otherwise the two
                // highest, last one first.
                if (topLevel > bottomLevel)
                {
                    sectionLine = new List<ICurve>() { rectangulars[0], rectangulars[1] };
                }
                else
                {
                    sectionLine = new List<ICurve>() { rectangulars[rectangulars.Count - 1], rectangulars[rectangulars.Count - 2] };
                }
            }
            #endregion

            #region 获取圆形的朝向
            if (curves.Count == 2)
            {
                // Both branches use the two curves unchanged.
                if (topLevel > bottomLevel)
                {
                    sectionLine = curves;
                }
                else
                {
                    sectionLine = curves;
                }
            }
            #endregion

            #region 纵切
            // Needs at least two section curves; a profile with three edges or one edge leaves
            // sectionLine empty, so no longitudinal cut is made.
            if (sectionLine.Count < 2)
            {
                return;
            }
            var transform = TransformExtension.CreateTranslation(sectionLine[0].Madp());
            // Offseet grows by 10 in the body and by 10 in the loop step, so it advances by 20.
            // For a 100-long curve the limit is 50, giving offsets 10 and 30.
            for (var Offseet = 10.0; Offseet < (int)(sectionLine[0].Length / 2.0); Offseet = Offseet + 10.0)
            {

             // Each sample point is offset along X from sectionLine[0]'s Madp and then projected
             // back onto sectionLine[0].
             var   point = sectionLine[0].Project(transform.OfPoint(Offseet * XYZExtension.XAxis())).Point;
             // The slicing direction points from sectionLine[1]'s Madp toward the sample, so it
             // crosses from one section curve toward the other.
             var   dir = (point - sectionLine[1].Madp()).Normalize();
                var path = Line.CreateBound(point, point + dir * 700);
               
                var shapep = GouCaoSliceUtility.GetTransformedProfilCurve(point, dir);
                // The profile is placed at the sample and oriented along dir, then swept along the
                // path to cut the part solid. Every returned face set is appended to
                // ClipingFaceList.
                var solidResults = GouCaoSliceUtility.CutFaceBySection(shapep, path, partSolid);
                Offseet += 10.0;
                c.ClipingFaceList.AddRange(solidResults);
                continue;
            }
            #endregion
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="bottomFaceList">底面集合</param>
        /// <param name="beamProfilCurves"></param>
        /// <param name="faces"></param>
        private void CutFaces(IList<IFace> bottomFaceList,IList<ICurve> beamProfilCurves, IList<IFace> faces)
        {
        }

        /// <summary>
        /// 获取梁左右两边的形状曲线
        /// </summary>
        /// <param name="beamSolid"></param>
        /// <returns></returns>
        private ICurve GetBeamProfilCurve(ISolid beamSolid)
        {
            var curves = new List<ICurve>();
            #region 获取左面
            // Only edges whose Madp has X at or below zero are visited. For each of them, the
            // curves that follow GetSameStatusFace are checked.
            beamSolid.Edges.Op_ForEachIf((edge) =>
            {
                var tCurves = edge.AsCurveFollowingFace(beamSolid.GetSameStatusFace());
                tCurves.ForEach((curve) =>
                {
                    // A curve is collected when Op_SubExtension of its two end X values falls
                    // under BaseLimitValueMinPrecision; the lambda then returns false.
                    if (curve.GetEndPoint(0).X.Op_SubExtension(curve.GetEndPoint(1).X) < VertifyExtension.BaseLimitValueMinPrecision)
                    {
                        curves.Add(curve);
                        return false;
                    }
                    return true;
                });
                return true;
            }, e => e.Madp().X <= 0 && e.Madp().X - 20 <= VertifyExtension.BaseLimitValueMinPrecision);
            #endregion
            // First takes the earliest collected curve and throws InvalidOperationException when
            // no edge produced one.
            return curves.First();
        }
    }
}
