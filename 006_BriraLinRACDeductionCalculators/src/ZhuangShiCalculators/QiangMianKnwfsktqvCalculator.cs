/*
 * Works out the QiangMian deduction for key "KNWFSKTQV". When the switch is off, it keeps the
 * original volume. For a wall or floor base, it offsets the target's boundaries by -1 and converts
 * them to curve loops. It then extrudes these upward into a solid, which the base class uses to
 * set the deduction volume.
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
    /// Key "KNWFSKTQV" under QiangMian; NonShared gives each import a separate instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KNWFSKTQV" )]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKnwfsktqvCalculator : BaseZhuangShiDeductionCalculator,IDeductionCalculator
    {
        /// <summary>
        /// Only o changes; the switch must unbox as a bool, or the cast throws.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //1.管理指标中没有开启扣减功能，取原始基层
            if (!(bool)i.Properties[PropertyNames.DeductionSwitch])
            {
                // Deduction is off, so the input volume is reported as is.
                o.DedactVolume = i.Volume;
                return;
            }
            // For any other component kind, o is left alone.
            if (i.Component is DB.Wall || i.Component is DB.Floor)
            { 
                SpatialElementBoundaryOptions boundaryOptions = new SpatialElementBoundaryOptions();
                // Called on the base component before its target's boundaries are fetched.
                this.ElementFaceMargin(i.Component);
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
                    // Extrudes 1 foot upward; e.g. a loop enclosing 8 square feet gives 8 cubic
                    // feet.
                    innerPolygonsSolid = GeometryCreationUtilities.CreateExtrusionGeometry(floorCurveLoopList, 2 * XYZ.BasisZ, 1, floorPloygonsOptions);
                }
                // Receives null if no loops were built.
                this.AssignmentDeductionVolume(innerPolygonsSolid, i, o); 
            }
        }
    }
}
