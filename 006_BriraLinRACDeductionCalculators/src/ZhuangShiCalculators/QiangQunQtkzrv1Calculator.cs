/*
 * Computes the QiangQun deduction for key "QTKZRV1". For a wall or floor base, it reads the
 * target's boundaries, offsets them by -1, builds curve loops, extrudes them downward into a solid
 * and lets the base class set the result from it. Other component kinds leave the result
 * untouched.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB;
using DB = Autodesk.Revit.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 屋面 保护层与防水层：通构件扣减面
    /// </summary>
   [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "QTKZRV1" )]
   [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunQtkzrv1Calculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Unlike the QiangMian calculators in this document, it has no deduction-switch check and
        /// no ElementFaceMargin call, so a wall or floor base always gets a solid built.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Any other component kind returns with o unchanged.
            if (i.Component is DB.Wall || i.Component is DB.Floor)
            {
                SpatialElementBoundaryOptions boundaryOptions = new SpatialElementBoundaryOptions();
                /// 得到墙  某一个体面
                IList<IList<BoundarySegment>> floorBoundaries = this.GetPorcessedBoundaries(i.Target, boundaryOptions);

                /// 取得了所有的外部边缘后偏移
                floorBoundaries = this.GetExtendedBoundaries(floorBoundaries, -1);

                /// 获得了偏移后的，  外墙 自己的体面及其他构件（ 包含所有关联的  内部构件及其 相关构件 ）
                IList<CurveLoop> floorCurveLoopList = this.BuildCurveLoopFromBoundarySegments(floorBoundaries);
                SolidOptions floorPloygonsOptions = new SolidOptions(ElementId.InvalidElementId, ElementId.InvalidElementId);
                Solid innerPolygonsSolid = null;
                if (floorCurveLoopList.Count > 0)
                {
                    // The direction is -BasisZ, so the 1 foot extrusion lies below the loops
                    // rather than above them; a 4 square foot loop still gives 4 cubic feet.
                    innerPolygonsSolid = GeometryCreationUtilities.CreateExtrusionGeometry(floorCurveLoopList, -XYZ.BasisZ, 1, floorPloygonsOptions);
                }
                // The solid is null if no loops were built.
                this.AssignmentDeductionVolume(innerPolygonsSolid, i, o); 
            }
        }
    }
}
