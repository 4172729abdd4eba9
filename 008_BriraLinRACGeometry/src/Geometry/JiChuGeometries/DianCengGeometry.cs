/*
 * Splits an element's solids into up to three cushion layers, ranked by volume, and records each
 * layer's bottom and side faces. AnalysisGeometryItself runs the ranking, and for each available
 * layer it fills two new lists through GetBottomOrSideFaces. Side faces are collected only when a
 * layer has at least one bottom face. Layer slots with no matching solid keep their previous
 * values, which are null on a fresh instance.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Geometry.Core.BanGeometries;
using BriraLin.RAC.Geometry.Core.JiChuGeometries;
using BriraLin.RAC.Geometry.Geometry.BanGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.JiChuGeometries
{
    /// <summary>
    /// 垫层几何对象
    /// </summary>
    public class DianCengGeometry : BaseGeometry, IDianCengGeometry
    {
        #region  垫层几何属性
        /// <summary>
        /// 垫层两个实心体
        /// </summary>
        public ISolid FirstLayerSolid { get; private set; }

        /// <summary>
        /// 垫层两个实心体的底部平面
        /// </summary>
        public IList<IFace> FirstLayerBottomFaces { get; private set; }

        /// <summary>
        /// 垫层两个实心体的侧面
        /// </summary>
        public IList<IFace> FirstLayerSideFaces { get; private set; }

        /// <summary>
        /// 垫层两个实心体
        /// </summary>
        public ISolid SecondLayerSolid { get; private set; }

        /// <summary>
        /// 垫层两个实心体的底部平面
        /// </summary>
        public IList<IFace> SecondLayerBottomFaces { get; private set; }

        /// <summary>
        /// 垫层两个实心体的侧面
        /// </summary>
        public IList<IFace> SecondLayerSideFaces { get; private set; }

        /// <summary>
        /// 垫层两个实心体
        /// </summary>
        public ISolid ThirdLayerSolid { get; private set; }

        /// <summary>
        /// 垫层两个实心体的底部平面
        /// </summary>
        public IList<IFace> ThirdLayerBottomFaces { get; private set; }

        /// <summary>
        /// 垫层两个实心体的侧面
        /// </summary>
        public IList<IFace> ThirdLayerSideFaces { get; private set; }
        #endregion

        #region 重写父类方法
        public override void AnalysisGeometryItself()
        {
            AnalysisDianCengGeomtry();
        }

        //分析垫层几何实体
        private void AnalysisDianCengGeomtry()
        {
            // Largest volume comes first, so volumes 5, 12 and 8 give first 12, second 8 and third
            // 5. Any solids beyond the third are ignored.
            var solids = SolidList.OrderByDescending(c => c.Volume).ToList();

            // With no solids, none of the nine layer properties is assigned.
            if (solids.Any())
            {
                FirstLayerSolid = solids[0];
                // Fresh lists are created on every analysis, so a repeated call does not add faces
                // to those from an earlier run.
                FirstLayerBottomFaces = new List<IFace>();
                FirstLayerSideFaces = new List<IFace>();
                GetBottomOrSideFaces(FirstLayerSolid, FirstLayerBottomFaces, FirstLayerSideFaces);
            }

            // With a single solid, the second and third layer properties are left untouched.
            if (solids.Count >= 2)
            {
                SecondLayerSolid = solids[1];
                SecondLayerBottomFaces = new List<IFace>();
                SecondLayerSideFaces = new List<IFace>();
                GetBottomOrSideFaces(SecondLayerSolid, SecondLayerBottomFaces, SecondLayerSideFaces);
            }

            if (solids.Count >= 3)
            {
                ThirdLayerSolid = solids[2];
                ThirdLayerBottomFaces = new List<IFace>();
                ThirdLayerSideFaces = new List<IFace>();
                GetBottomOrSideFaces(ThirdLayerSolid, ThirdLayerBottomFaces, ThirdLayerSideFaces);
            }
        }

        /// <summary>
        /// 获取底面和侧面 
        /// </summary>
        /// <param name="solid">实心体</param>
        /// <param name="bottomFaces">底部</param>
        /// <param name="sideFaces">侧面</param>
        private void GetBottomOrSideFaces(ISolid solid, IList<IFace> bottomFaces, IList<IFace> sideFaces)
        {
            var faces = solid?.Faces;
            // Each face is tested on its own, so a solid with several downward faces yields
            // several bottom faces.
            foreach (IFace face in faces)
            {
                //获取实心体所有的底部面
                if (FaceDirectionStatus.IsBottomFace(face))
                {
                    bottomFaces.Add(face);
                }
            }

            // The side lookup is skipped when no bottom face was found, which leaves sideFaces
            // empty.
            if (bottomFaces.Any())
            {
                Dictionary<ISideFaceBelongToBottomFace, IFace> sideFacesBelongToBottomFaceDic;
                // The helper's dictionary is read only when it reports success. Its values are not
                // used here; only the keys supply faces.
                if (SideBelongToBottomFaceHelper.IsBelongToBottomFace(solid, out sideFacesBelongToBottomFaceDic))
                {
                    foreach (var kv in sideFacesBelongToBottomFaceDic)
                    {
                        // Each dictionary entry adds one side face, in the dictionary's
                        // enumeration order.
                        IFace sideFace = kv.Key.GetSideFace();
                        sideFaces.Add(sideFace);
                    }
                }
            }
        }
        #endregion
    }
}
