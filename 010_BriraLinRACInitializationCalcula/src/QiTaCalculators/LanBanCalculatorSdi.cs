/*
 * Builds the solid for a LanBan component registered under "Sdi". The component's top faces are
 * filtered to those with SquareBy near 200, near-duplicates are dropped, and each kept face yields
 * seven solids. The solids are laid out from the top-left corner of the face's outer loop, with
 * fixed 100 widths and a height running from the component's base up to the face. The first three
 * solids in the list are combined by difference and every later solid is unioned on. The result is
 * added to the inherited list and returned, and JiSuanPianYiLiang supplies the Y used to place the
 * corner p12.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.RevitUtilities;


namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    /// <summary>
    /// 在当前设备下，计算少两块钢板区域
    ///	输出为八点两线的Slab
    /// </summary>
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.LanBan, "Sdi")]

    public class LanBanCalculatorSdi :BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 计算过程
        /// </summary>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            //识别当前组件边界
            var facesLst = LayoutLanBan(c.ComponentData);
            // LayoutLanBan returns null for a solid without upward faces, which ends the
            // calculation with null.
            if (facesLst == null)
            {
                return null;
            }
            return FilterLanBan(facesLst, c);
        }

        /// <summary>
        /// 第一步：识别当前组件边界、提取顶面【2016-01-15重新编写】
        /// </summary>
        /// <param name="oComponent"></param>
        /// <returns></returns>
        IList<IFace> LayoutLanBan(IAdaptable oComponent)
        {
            #region 上模板
            ///测试发现撤改的情况其中顶面还包涵一个
            IList<IFace> facesLst = oComponent.CreateSolid().GetFaceByFaceDirection(FaceDirection.Top);
            // No upward faces means there is nothing to place, signalled by null.
            if (facesLst.Count <= 0)
            {
                return null;
            }
            #endregion 

            return facesLst;
        }
        /// <summary>
        /// 第二步：顶模区域过滤
        /// </summary>
        /// <param name="facesLst"></param>
        /// <param name="c"></param>
        /// <returns></returns>
        InterResult FilterLanBan(IEnumerable<IFace> facesLst, CalculatorOptions c)
        {
            #region 筛选

            // Only faces whose SquareBy lies in (190, 210) are kept, ordered nearest first by the
            // distance from the component position to each face centroid.
            var lstFace = facesLst.Select(item => new
            {
                oface = item,
                isNormalLength = Math.Abs(200 - item.SquareBy()) < 10 ? true : false,
                length = item.SquareBy(),
                iDect = c.ComponentData.GetGeometryInfo().GetPosition().DistanceTo(item.Centroid().ToContainer3d())
            }).ToList().Where(item => item.isNormalLength).OrderBy(item => item.iDect);
            if (lstFace.Count() <= 0)
            {
                return null;
            }
            // The nearest face is always kept, so at least one face reaches the solid-building
            // loop.
            IList<IFace> toSelectLst=new List<IFace>();

            foreach (var face in lstFace)
            {
                bool existSameLoop = false;
                foreach (var item in toSelectLst)
                {
                    float distance = (float)(item.PointOnFace().DistanceTo(face.oface.PointOnFace()));
                    // The float distance is compared with 200, so only an exact match
                    // skips the face.
                    if (distance.Equals(200.0f))
                    {
                        // A match marks the candidate as a duplicate; continue only advances to
                        // the next kept face.
                        if (IsEqual(item, face.oface, 200.0d) || IsEqual(item, face.oface, 800.0d))
                        {
                            existSameLoop = true;
                            continue;
                        }
                    }
                }
                // A face is added only when no kept face has a point exactly 200 away, so each new
                // face is compared with all earlier kept ones.
                if (!existSameLoop)
                {
                    toSelectLst.Add(face.oface);
                }
            }
            #endregion

            //顶点从左上开始则代表两点两线
            Vector3 position = c.ComponentData.GetGeometryInfo().GetPosition();

            // Each kept face appends seven solids in a fixed order: s5, s6, s1, s2, s3, s7, s8.
            // The combining step below depends on that order.
            IList<Solid> solidList = new List<Solid>();
            foreach (var item in toSelectLst)
            {
                // Height is the vertical gap from the component's base position to the face: a
                // face at Z=3000 over a base at Z=2800 gives 200, and a face below the base gives
                // a negative height.
                double height = item.PointOnFace().Z - position.Z;
                var outLoop = item.EdgeLoops.GetItem(0);
                var xyPlanar = outLoop.GetXYPlanar();
                // Width and length are fixed at 100 and are not read from the loop's extent.
                double width = 100d;
                double length = 100d;

                // The corner (Xmin, Ymax, Zmin) of the outer loop's XY extent anchors every point
                // below.
                Vector3 faceOrign = new Vector3(xyPlanar.Xmin, xyPlanar.Ymax, xyPlanar.Zmin);
                //内模
                Vector3 p1 = new Vector3(faceOrign.X, faceOrign.Y - 50, position.Z);
                // Worked example with Xmin=0 and Ymax=1000: p1 is (0, 950), p2 and p5 are both
                // (50, 950), p7 is (50, 900), p8 is (0, 900) and p11 is (100, 900), all at the
                // base Z.
                Vector3 p2 = new Vector3(p1.X + 50, p1.Y, p1.Z);
                Vector3 p3 = new Vector3(p2.X, p2.Y, p2.Z + height);
                Vector3 p4 = new Vector3(p1.X, p1.Y, p1.Z + height);
                //立边矩阵
                Vector3 p5s = new Vector3(p1.X, p1.Y, faceOrign.Z);
                // The p5s–p8s points run from the loop's Zmin down by height, on the verticals
                // through p1 and p2.
                Vector3 p6s = new Vector3(p1.X, p1.Y, faceOrign.Z - height);
                Vector3 p7s = new Vector3(p2.X, p2.Y, faceOrign.Z);
                Vector3 p8s = new Vector3(p2.X, p2.Y, faceOrign.Z - height);


                Vector3 p5 = new Vector3(faceOrign.X + 50, faceOrign.Y - 50, position.Z);
                Vector3 p6 = new Vector3(p5.X, p5.Y, p5.Z + height);

                Vector3 p7 = new Vector3(faceOrign.X + 50, faceOrign.Y - width, position.Z);
                Vector3 p8 = new Vector3(p1.X, p7.Y, p7.Z);
                Vector3 p9 = new Vector3(p8.X, p8.Y, p8.Z + height);
                Vector3 p11 = new Vector3(p7.X + length - 50, p7.Y, p7.Z);

                // p12 lies 100 right of the anchor and is lowered in Y by the Y of the point from
                // JiSuanPianYiLiang.
                Vector3 p12 = new Vector3(faceOrign.X + length, faceOrign.Y - JiSuanPianYiLiang(item, c.ComponentData).Y, position.Z);

                //立边矩阵
                Solid s5 = BeiZhengFangTiFromVectors(p1, p2, p5s, p6s);
                // s5 and s6 are each built from four points by BeiZhengFangTiFromVectors and
                // become the first two entries for this face.
                Solid s6 = BeiZhengFangTiFromVectors(p2, p5, p7s, p8s);

                solidList.Add(s5);
                solidList.Add(s6);

                // Each contour is wrapped as a single outer loop and extruded along +Z by height.
                Vector3[] v1 = new Vector3[] { p1, p2, p5, p7, p8 };
                ICollection<ICollection<Vector3>> outVectorLst1 = new List<ICollection<Vector3>>();
                outVectorLst1.Add(v1);
                Solid s1 = outVectorLst1.ContourExtrusion(new Vector3(0, 0, 1), height, 0);
                solidList.Add(s1);
                Vector3[] v2 = new Vector3[] { p5, p6, p9, p7 };
                ICollection<ICollection<Vector3>> outVectorLst2 = new List<ICollection<Vector3>>();
                outVectorLst2.Add(v2);
                Solid s2 = outVectorLst2.ContourExtrusion(new Vector3(0, 0, 1), height, 0);
                solidList.Add(s2);
                Vector3[] v3 = new Vector3[] { p6, p3, p4, p9 };
                ICollection<ICollection<Vector3>> outVectorLst3 = new List<ICollection<Vector3>>();
                outVectorLst3.Add(v3);
                Solid s3 = outVectorLst3.ContourExtrusion(new Vector3(0, 0, 1), height, 0);
                solidList.Add(s3);
                //水平模拟侵盖矩阵

                Vector3 interP1 = new Vector3(p7.X, p7.Y + 50, position.Z - 45);
                // The interP points lie between 45 below the base Z and the base Z.
                Vector3 interP1s = new Vector3(p7.X, p7.Y + 50, position.Z );
                Vector3 interP2 = new Vector3(interP1.X + length - 50, interP1.Y, position.Z - 45);
                Vector3 interP2s = new Vector3(interP1.X + length - 50, interP1.Y, position.Z);
                Vector3 interP3s = new Vector3(p11.X, p11.Y - 50, position.Z);
                Vector3 interP3i = new Vector3(p11.X, p11.Y - 50, position.Z-45);

                // interP4s sits 50 below p12 in Y, at the base Z.
                Vector3 interP4s = new Vector3(p12.X, p12.Y - 50, position.Z);

                // s7 and s8 close this face's seven entries; s8 mixes points at the base level,
                // points 45 below it, and p12.
                Solid s7 = BeiZhengFangTiFromVectors(interP1, interP3s, interP2, interP2s);
                Solid s8 = BeiZhengFangTiFromVectors(interP1s, interP3i, p12, interP4s);

                solidList.Add(s7);
                solidList.Add(s8);
                //7815的正式模板直接用其模拟体块堆成
            }
            // Every kept face adds seven solids, so indexes 0 to 2 below exist whenever this check
            // passes.
            if (solidList.Count <= 0)
            {
                return null;
            }
            Solid s;
            // first, second and third are s5, s6 and s1 of the first kept face.
            Solid first = solidList[0];
            Solid second = solidList[1];
            Solid third = solidList[2];
            // Both Direction branches subtract second and then third from first, so the property
            // does not change the result here.
            if (string.Equals(c.ComponentData.GetStrPropValueEx("Direction"), "100"))
            {
                s = BooleanOperations(ref first, ref second, BooleanOperationsType.Difference);
                s = BooleanOperations(ref s, ref third, BooleanOperationsType.Difference);
            }
            else
            {
                s = BooleanOperations(ref first, ref second, BooleanOperationsType.Difference);
                s = BooleanOperations(ref s, ref third, BooleanOperationsType.Difference);
            }
            // Every remaining solid, including all solids of later faces, is unioned onto the
            // difference in list order.
            for (int i =3 ;i< solidList.Count; i++ )
            {
                Solid next = solidList[i];
                s = BooleanOperations(ref s, ref next, BooleanOperationsType.Union);
            }

            // The merged solid goes into one InterResult, which is added to the inherited list and
            // returned.
            InterResult r = new InterResult();
            r.Entity = s;
            list.Add(r);


            return r;
        }
        /// <summary>
        ///  是否平面距离
        /// </summary>
        private bool IsEqual(IFace face1, IFace face2, double distance)
        {
            // The distance is compared after a cast to float, so only values that round to the
            // same float match: 800.000001 matches 800, but 800.1 does not.
            float iDistance = (float)(face1.PointOnFace().DistanceTo(face2.PointOnFace()));

            if (iDistance.Equals((float)distance))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        ///  计算偏移量，平面图得到最短面并返回其坐标,然后用其中心点偏移即可得到结果
        /// </summary>
        private Vector3 JiSuanPianYiLiang(IFace face, IAdaptable component)
        {
            //得到平面图,平面图的长
            IList<IFace> planFaceLst = JiSuanFaceEx.GetFaceByFaceDirection(component, FaceDirection.Top);
            // Without top faces the zero vector is returned, and p12 keeps the anchor's Y.
            if (planFaceLst.Count > 0)
            {
                List<double> lsDistances = new List<double>();
                foreach (var f in planFaceLst)
                {
                    lsDistances.Add(f.SquareBy());
                }
                //得到最短的那条
                double distance = lsDistances.Min();
                // The first face whose boxed SquareBy equals the minimum is chosen; on a tie, list
                // order decides.
                var planFace = planFaceLst.Where(item => string.Equals(item.SquareBy(), distance)).FirstOrDefault();
                Vector3 vectorCoor = planFace.EdgeLoops.GetItem(0).GetShortVertex().Value;

                // For a short vertex at (2000, 1200, 3000) this returns (2050, 1150, 2955);
                // FilterLanBan uses only the Y.
                return new Vector3(vectorCoor.X + 50, vectorCoor.Y - 50, vectorCoor.Z - 45);
            }
            return new Vector3(0, 0, 0);

        }
    }
}
