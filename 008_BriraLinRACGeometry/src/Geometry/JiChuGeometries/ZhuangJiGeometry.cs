/*
 * Computes pile quantities (formwork area and net volume) from the geometry of one element held in
 * UnderlyingObject. AnalysisGeometryItself drives the work: it merges the element's solids into a
 * gross solid, builds a section solid and obtains a side solid, then fetches two deduction solids.
 * It then derives the formwork area from those solids' areas and the net volume from their
 * volumes. Each helper re-reads the element geometry with the model service's options and uses
 * only the ISolid items it contains. The solid properties hold results only after
 * AnalysisGeometryItself has run.
 */
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry.Core.JiChuGeometries;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using System;
using System.Linq;

namespace BriraLin.RAC.Geometry.Geometry.JiChuGeometries
{
	/// <summary>
	/// 桩基工程量计算器类
	/// </summary>
	public partial class ZhuangJiGeometry : BaseGeometry,IZhuangJiGeometry
    {
        /// <summary>
        /// Revit 模型创建器
        /// </summary>
        private readonly IRevitModelManager _revitModelManager;
        private readonly IBooleanOperationsUtils _booleanOperationsUtils;

        /// <summary>
        /// 桩基类型
        /// </summary>
        public ZhuangJiType ZhuangJiType { get; private set; }
        /// <summary>
        /// 桩基与桩芯相交扣减实体
        /// </summary>
        public ISolid ZhuangXinDeductionSolid { get; private set; }
        /// <summary>
        /// 桩基与桩基相交扣减实体
        /// </summary>
        public ISolid ZhuangJiDeductionSolid { get; private set; }
        /// <summary>
        /// 结果体
        /// </summary>
        public ISolid ZhuangJiSolid { get; private set; }
        /// <summary>
        /// 结果体
        /// </summary>
        public ISolid JieMianSolid { get; private set; }
        /// <summary>
        /// 结果体
        /// </summary>
        public ISolid CeMianSolid { get; private set; }
        /// <summary>
        /// 计算
        /// </summary>
        public override void AnalysisGeometryItself()
        {
            // The gross solid is every solid of the element combined by union, or null when the
            // element yields no solid.
            ZhuangJiSolid = GetSolid(UnderlyingObject);

            JieMianSolid = GetJieMianSolid(UnderlyingObject);

            // The side solid comes from the model service rather than from a local helper.
            CeMianSolid = ModelService.CreateJieMianCeMianSolid(UnderlyingObject);

            // The two deduction solids are fetched only after the gross, section and side solids
            // are assigned.
            ZhuangXinDeductionSolid = GetZhuangXinDeductionSolid();

            ZhuangJiDeductionSolid = GetZhuangJiDeductionSolid();

            // Formwork area counts the section solid once and the side solid twice, for the two
            // opposite sides. A null solid contributes no area.
            FormWorkSide = JieMianSolid.CalcuteAreaRevit() + CeMianSolid.CalcuteAreaRevit() * 2;

            // Gross volume is taken from the merged solid, so overlapping parts of several element
            // solids are counted once.
            grossVolume = ZhuangJiSolid.CalculateVolumeRevit();

            // Net volume subtracts both deductions from the gross volume; for example, a gross
            // volume of 10 with deductions of 1.5 and 0.5 gives 8.
            TuoMo = grossVolume - ZhuangXinDeductionSolid.CalculateVolumeRevit() - ZhuangJiDeductionSolid.CalculateVolumeRevit();

            grossVolume = ZhuangJiSolid.CalculateVolumeRevit();
            var temp1 = ZhuangXinDeductionSolid.CalculateVolumeRevit();
            var temp2 = ZhuangJiDeductionSolid.CalculateVolumeRevit();
            TuoMo = grossVolume - temp1 - temp2;
        }
        /// <summary>
        /// 获取桩基类型
        /// </summary>
        private ZhuangJiType AssemblyGeometryType()
        {
            return ZhuangJiType.TaoLiTong;
        }
        /// <summary>
        /// 获取面积最大的面
        /// </summary>
        /// <param name="element"></param>
        private IFace GetQiangji(IElement element)
        {
            var geo = element.get_Geometry(modelService.Options);

            var solid = geo.OfType<ISolid>().FirstOrDefault();

            IFace face = null;
            if (solid != null)
            {
                double area = 0;
                foreach (IFace item in solid.Faces)
                {
                    if (item.Area > area)
                    {
                        area = item.Area;
                        face = item;
                    }
                }

                return face;
            }
            return null;
        }

        /// <summary>
        /// 获取合并实体
        /// </summary>
        /// <param name="element"></param>
        private ISolid GetSolid(IElement element)
        {
            // Geometry is read with the model service's options, so what counts as a solid depends
            // on those options.
            var geo = element.get_Geometry(modelService.Options);

            var solids = geo.OfType<ISolid>();

            // An element with no solids yields null, which then flows into the area and volume
            // calculations.
            if (solids.Count() <= 0)
            {
                return null;
            }
            else if (solids.Count() == 1)
            {
                return solids.First();
            }
            else
            {
                // With solids A, B and C, the loop skips A by reference and builds (A ∪ B) ∪ C,
                // one union per extra solid.
                var originSolid = solids.First();
                foreach (var solid in solids)
                {
                    if (solid == originSolid) { continue; }
                    else
                    {
                        originSolid =
                            modelService.SolidIntersectionOrUnion(originSolid, solid, BooleanOperationsType.Union);
                    }
                }
                return originSolid;
            }
        }

        /// <summary>
        /// 获取界面
        /// </summary>
        /// <param name="element"></param>
        private ISolid GetJieMianSolid(IElement element)
        {
            var geo = element.get_Geometry(modelService.Options);
            // Only the first solid of the element is used to build the section.
            var geoSolid = geo.OfType<ISolid>().FirstOrDefault();
            if (geoSolid != null)
            {
                IEdgeArray topVertexArr = null;
                foreach (IFace face in geoSolid.Faces)
                {
                    if (face is IPlanarFace)
                    {
                        // The face must be planar and have a normal Z of exactly 1, that is, it
                        // must face straight up.
                        if ((face as IPlanarFace).Normal.Z == 1)
                        {
                            topVertexArr = face.EdgeLoops.get_Item(0);
                            break;
                        }
                    }
                }

                ISolid ex = null;
                // Extrusion is attempted only when such an upward face was found; otherwise the
                // method returns null.
                if (topVertexArr != null)
                {
                    try
                    {
                        // The extrusion spans the first solid's bounding box from Min to Max with
                        // the direction argument -1.
                        ex = geoSolid.CreateExtrusion(geoSolid.GetBoundingBox().Min, geoSolid.GetBoundingBox().Max, -1);
                    }
                    catch (Exception)
                    {
                        // Any failure while building the extrusion gives a null section solid
                        // instead of stopping the whole calculation.
                        ex = null;
                    }
                }
                return ex;
            }

            return null;
        }

        /// <summary>
        /// 是否是独立基础柱实例【BLT_CL-1沉降缝宽30mm等高独立墙基_B1】
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private bool IsDuLiJiChuZhu(IElement element)
        {
            return false;
        }
    }
}
