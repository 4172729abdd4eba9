/*
 * Builds the solid for a LanBan component registered under "Sz". The component's top faces are
 * filtered to those with SquareBy near 200 and de-duplicated nearest first. Each kept face then
 * gives a grouped brick plus two solids placed from its loop origin, using the X of the shifted
 * short vertex from JiSuanPianYiLiang. All solids are unioned in order into one solid. That solid
 * is added to the inherited list in two separate InterResult objects, the second is returned, and
 * null is returned when no face qualifies.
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
    /// </summary>
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.LanBan, "Sz")]

    public class LanBanCalculatorSz :BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 计算过程
        /// </summary>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            //识别当前组件边界
            var facesLst = LayoutLanBan(c.ComponentData);
            // A null face list from LayoutLanBan ends the calculation with null.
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
            // No upward faces is reported as null.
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

            // Keeps faces whose SquareBy is within 10 of 200, ordered by the distance from the
            // component's position to each face centroid, nearest first.
            var lstFace = facesLst.Select(item => new
            {
                oface = item,
                isNormalLength = Math.Abs(200 - item.SquareBy()) < 10 ? true : false,
                length = item.SquareBy(),
                iDect = c.ComponentData.GetGeometryInfo().GetPosition().DistanceTo(item.Centroid().ToContainer3d())
            }).ToList().Where(item => item.isNormalLength).OrderBy(item => item.iDect);
            // ToList fixes the projected values; this Count() and the loop below each re-run the
            // Where and OrderBy.
            if (lstFace.Count() <= 0)
            {
                return null;
            }
            // The nearest face is always kept, so at least one face is processed below.
            IList<IFace> toSelectLst=new List<IFace>();

            foreach (var face in lstFace)
            {
                bool existSameLoop = false;
                foreach (var item in toSelectLst)
                {
                    float distance = (float)(item.PointOnFace().DistanceTo(face.oface.PointOnFace()));
                    // The float distance is compared with the float 200.0f, so only an exact match
                    // skips the face.
                    if (distance.Equals(200.0f))
                    {
                        // A match flags the face as a duplicate; continue only moves to the next
                        // kept face.
                        if (IsEqual(item, face.oface, 200.0d) || IsEqual(item, face.oface, 800.0d))
                        {
                            existSameLoop = true;
                            continue;
                        }
                    }
                }
                // A face is kept only if no kept face has a point exactly 200 away from it.
                if (!existSameLoop)
                {
                    toSelectLst.Add(face.oface);
                }
            }
            #endregion

            // Each kept face adds three solids in this order: the brick, s1 and s2.
            IList<Solid> solidList = new List<Solid>();
            foreach (var item in toSelectLst)
            {
                //打包体,横向 
                solidList.Add(JianZhu.CreateGroupBrick(this.FromOutLoopGetXYPlanarThenBrick(item, c.ComponentData, 50)));
                //最上立模板
                Vector3 uppeorign = item.EdgeLoops.GetItem(0).GetXYPlanar().Orign;
                // lsOffOne is the X of the short vertex after the +50 shift in JiSuanPianYiLiang.
                double lsOffOne = JiSuanPianYiLiang(item, c.ComponentData).X;
                Vector3 ccPosition = item.PointOnFace();
                Vector3 iCupPiont3s = new Vector3(uppeorign.X + 50, uppeorign.Y, ccPosition.Z);

                // iCup1 and iCup2 lie 45 below the face Z; the other points use the face Z from
                // PointOnFace.
                Vector3 iCup1 = new Vector3(iCupPiont3s.X + 50, iCupPiont3s.Y, ccPosition.Z - 45);
                Vector3 iCup1s = new Vector3(iCupPiont3s.X + 50, iCupPiont3s.Y, ccPosition.Z);
                //顶层与实体内部立模板
                Vector3 iCup2 = new Vector3(iCup1.X + lsOffOne, iCup1.Y, iCup1.Z);
                // Worked example: a loop origin at X=1000 gives iCupPiont3s.X=1050 and
                // iCup1.X=1100; a short vertex at X=3000 becomes 3050, putting iCup2 and iCup2s at
                // X=4150.
                Vector3 iCup2s = new Vector3(iCup1.X + lsOffOne, iCup1.Y, ccPosition.Z);

                Vector3 iCup2c = new Vector3(iCup2.X, iCup2.Y, ccPosition.Z);
                // up5 sits 50 right of and 50 below the loop origin in Y, and s1 and s2 share it.
                Vector3 up5 = new Vector3(uppeorign.X + 50, uppeorign.Y - 50, ccPosition.Z);

                Solid s1 = this.BeiZhengFangTiFromVectors(iCupPiont3s, up5, iCup1s, iCup2s);
                Solid s2 = this.BeiZhengFangTiFromVectors(up5, iCup2,iCup1, iCup2c);

                solidList.Add(s1);
                solidList.Add(s2);
            }
            // Each face adds three solids and one face is always kept, so this list has at least
            // three entries past the check.
            if (solidList.Count <= 0)
            {
                return null;
            }
            // Solids are unioned left to right, each result replacing top1s.
            Solid top1s = solidList[0];
            for (int i = 1; i < solidList.Count; i++)
            {
                Solid next = solidList[i];
                top1s = BooleanOperations(ref top1s, ref next, BooleanOperationsType.Union);
            }

            // This InterResult and the returned one hold the same solid object, so the inherited
            // list gets it twice.
            InterResult idet1s = new InterResult();
            idet1s.Entity = top1s;
            list.Add(idet1s);


            InterResult r = new InterResult();
            r.Entity = top1s;
            list.Add(r);
            return r;
        }
        /// <summary>
        ///  是否平面距离
        /// </summary>
        private bool IsEqual(IFace face1, IFace face2, double distance)
        {
            // Distances are matched after a float cast: 800.000001 counts as 800, and 800.1 does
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
            // With no top faces the zero vector is returned and lsOffOne is 0.
            if (planFaceLst.Count > 0)
            {
                List<double> lsDistances = new List<double>();
                foreach (var f in planFaceLst)
                {
                    lsDistances.Add(f.SquareBy());
                }
                //得到最短的那条
                double distance = lsDistances.Min();
                // The first face whose boxed SquareBy equals the minimum is used.
                var planFace = planFaceLst.Where(item => string.Equals(item.SquareBy(), distance)).FirstOrDefault();
                Vector3 vectorCoor = planFace.EdgeLoops.GetItem(0).GetShortVertex().Value;

                // For a short vertex at (3000, 500, 0) this returns (3050, 450, −45); only the X
                // is used above.
                return new Vector3(vectorCoor.X + 50, vectorCoor.Y - 50, vectorCoor.Z - 45);
            }
            return new Vector3(0, 0, 0);

        }
    }
}
