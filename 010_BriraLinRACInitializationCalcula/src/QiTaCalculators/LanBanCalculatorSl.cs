/*
 * Builds the solid for a LanBan component registered under "SL". Faces with SquareBy near 200 are
 * kept nearest first, with near-duplicates dropped. Each kept face produces three extruded prisms
 * sized from the rounded X and Y extent of its outer loop. Only the three prisms of the first kept
 * face are combined: the second is subtracted from the first, and the third is unioned on when the
 * "Direction" property is "100" or subtracted otherwise. The combined solid is added to the
 * inherited list and returned, and null is returned when no face qualifies.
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
    ///	输出为两点两线的Slab
    /// </summary>
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.LanBan, "SL")]

    public class LanBanCalculatorSl :BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 计算过程
        /// </summary>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            //识别当前组件边界
            var facesLst = LayoutLanBan(c.ComponentData);
            // Null from LayoutLanBan (no upward faces) is passed straight back.
            if (facesLst == null)
            {
                return null;
            }
            return FilterLanBan(facesLst, c);
        }

        /// <summary>
        /// 第一步：识别当前组件边界、提取顶面
        /// </summary>
        /// <param name="oComponent"></param>
        /// <returns></returns>
        IList<IFace> LayoutLanBan(IAdaptable oComponent)
        {
            #region 上模板
            ///测试发现撤改的情况其中顶面还包涵一个
            IList<IFace> facesLst = oComponent.CreateSolid().GetFaceByFaceDirection(FaceDirection.Top);
            // An empty top-face list becomes null.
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

            // Faces with SquareBy outside (190, 210) are dropped, so 205 stays and 189 goes.
            // Survivors are sorted by the distance from the component position to their centroid.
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
            // The first, nearest face is always kept, so this list is non-empty after the loop.
            IList<IFace> toSelectLst=new List<IFace>();

            foreach (var face in lstFace)
            {
                bool existSameLoop = false;
                foreach (var item in toSelectLst)
                {
                    float distance = (float)(item.PointOnFace().DistanceTo(face.oface.PointOnFace()));
                    // The float distance is compared with 200 as a float, so only a distance
                    // that rounds exactly to 200 in float counts as a match.
                    if (distance.Equals(200.0f))
                    {
                        // A hit marks the face as already covered; continue moves on to the next
                        // kept face without leaving the loop.
                        if (IsEqual(item, face.oface, 200.0d) || IsEqual(item, face.oface, 800.0d))
                        {
                            existSameLoop = true;
                            continue;
                        }
                    }
                }
                // Faces with no kept face exactly 200 away are kept, in nearest-first order.
                if (!existSameLoop)
                {
                    toSelectLst.Add(face.oface);
                }
            }
            #endregion
            //顶点从左上开始则代表两点两线
            Vector3 position = c.ComponentData.GetGeometryInfo().GetPosition();
            // Each kept face adds exactly three solids, s1 to s3, in that order.
            IList<Solid> solidList = new List<Solid>();
            foreach (var item in toSelectLst)
            {
                // Height is face Z minus base Z; the points below use it to drop from the loop's
                // Zmin toward the base.
                double height = item.PointOnFace().Z - position.Z;
                var outLoop = item.EdgeLoops.GetItem(0);
                var xyPlanar = outLoop.GetXYPlanar();
                // Width and length are the loop's XY extent rounded to whole units, so a 199.6 by
                // 1000.2 extent gives 200 and 1000.
                double width = Math.Round(xyPlanar.Ymax - xyPlanar.Ymin);
                double length = Math.Round(xyPlanar.Xmax - xyPlanar.Xmin);

                // Points are anchored at the loop's top-left corner (Xmin, Ymax) at its lowest Z.
                Vector3 faceOrign = new Vector3(xyPlanar.Xmin, xyPlanar.Ymax, xyPlanar.Zmin);
                // With anchor (0, 1000, 3000), height 200, width 200 and length 1000: p1 is (0,
                // 950, 3000), p4 is (0, 950, 2800), p7 is (50, 800, 3000), p8 is (0, 800, 3000)
                // and p11 is (1000, 800, 3000).
                Vector3 p1 = new Vector3(faceOrign.X, faceOrign.Y - 50, faceOrign.Z);
                Vector3 p2 = new Vector3(p1.X + 50, p1.Y, p1.Z);
                Vector3 p3 = new Vector3(p2.X, p2.Y, p2.Z - height);
                Vector3 p4 = new Vector3(p1.X, p1.Y, p1.Z - height);

                Vector3 p5 = new Vector3(faceOrign.X + 50, faceOrign.Y - 50, faceOrign.Z );
                Vector3 p6 = new Vector3(p5.X, p5.Y, p5.Z - height);

                Vector3 p7 = new Vector3(faceOrign.X + 50, faceOrign.Y - width, faceOrign.Z);
                Vector3 p8 = new Vector3(p1.X, p7.Y, p7.Z);
                Vector3 p9 = new Vector3(p8.X, p8.Y, p8.Z - height);
                Vector3 p10 = new Vector3(p7.X, p7.Y, p7.Z - height);
                Vector3 p11 = new Vector3(p7.X + length - 50, p7.Y, p7.Z);

                // p12 sits at the loop's right edge and is lowered in Y by the Y of the point from
                // JiSuanPianYiLiang; p13 and p14 drop p12 and p11 by height.
                Vector3 p12 = new Vector3(faceOrign.X + length, faceOrign.Y - this.JiSuanPianYiLiang(item,c.ComponentData).Y, faceOrign.Z);
                Vector3 p13 = new Vector3(p12.X, p12.Y, p12.Z - height);
                Vector3 p14 = new Vector3(p11.X, p11.Y, p11.Z - height);

                // The six listed points are wrapped as one contour and extruded along +Z by height
                // into s1.
                Vector3[] v1 = new Vector3[] { p1, p2, p5, p4, p3, p6 };
                ICollection<ICollection<Vector3>> outVectorLst1 = new List<ICollection<Vector3>>();
                outVectorLst1.Add(v1);
                Solid s1 = outVectorLst1.ContourExtrusion(new Vector3(0, 0, 1), height, 0);
                solidList.Add(s1);
                // s2 uses the points p7 to p10, which lie on the line Y = Ymax − width.
                Vector3[] v2 = new Vector3[] { p7, p8, p9, p10 };
                ICollection<ICollection<Vector3>> outVectorLst2 = new List<ICollection<Vector3>>();
                outVectorLst2.Add(v2);
                Solid s2 = outVectorLst2.ContourExtrusion(new Vector3(0, 0, 1), height, 0);
                solidList.Add(s2);
                // s3 uses the points p11 to p14, spanning from p11 to the right edge at p12.
                Vector3[] v3 = new Vector3[] { p11, p12, p13, p14 };
                ICollection<ICollection<Vector3>> outVectorLst3 = new List<ICollection<Vector3>>();
                outVectorLst3.Add(v3);
                Solid s3 = outVectorLst3.ContourExtrusion(new Vector3(0, 0, 1), height, 0);
                solidList.Add(s3);
            }
            // With three solids per face, indexes 0 to 2 exist once this check passes.
            if (solidList.Count <= 0 )
            {
                return null;
            }
            Solid s ;
            // first, second and third are s1, s2 and s3 of the first kept face; solids of later
            // faces are not used.
            Solid first = solidList[0];
            Solid second = solidList[1];
            Solid third = solidList[2];
            // The Direction property is matched ordinally: "100" unions the third prism, and
            // anything else, including a missing value, subtracts it.
            if (string.Equals(c.ComponentData.GetStrPropValueEx("Direction"), "100"))
            {
                s = BooleanOperations(ref first, ref second, BooleanOperationsType.Difference);
                s = BooleanOperations(ref s, ref third, BooleanOperationsType.Union);
            }
            else
            {
                s = BooleanOperations(ref first, ref second, BooleanOperationsType.Difference);
                s = BooleanOperations(ref s, ref third, BooleanOperationsType.Difference);
            }


            // One InterResult holds the combined solid; it is added to the inherited list and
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
            // The match is exact after a float cast: 200.000001 counts as 200, while 200.1 does
            // not.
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
            // With no top faces the zero vector is returned, leaving p12 at the anchor's Y.
            if (planFaceLst.Count > 0)
            {
                List<double> lsDistances = new List<double>();
                foreach (var f in planFaceLst)
                {
                    lsDistances.Add(f.SquareBy());
                }
                //得到最短的那条
                double distance = lsDistances.Min();
                // Selects the first face whose boxed SquareBy value equals the minimum exactly.
                var planFace = planFaceLst.Where(item => string.Equals(item.SquareBy(), distance)).FirstOrDefault();
                Vector3 vectorCoor = planFace.EdgeLoops.GetItem(0).GetShortVertex().Value;

                // The short vertex is shifted by (+50, −50, −45); FilterLanBan reads only its Y.
                return new Vector3(vectorCoor.X + 50, vectorCoor.Y - 50, vectorCoor.Z - 45);
            }
            return new Vector3(0, 0, 0);

        }
    }
}
