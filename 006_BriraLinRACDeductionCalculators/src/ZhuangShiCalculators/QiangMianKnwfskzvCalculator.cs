/*
 * Computes the QiangMian deduction under key "KNWFSKZV". With the switch off, the original volume
 * is kept. A wall or floor base has the target's boundaries offset by -1, made into curve loops
 * and extruded 1 foot upward. The base class then derives the deduction volume from that solid.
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
using BriraLin.RAC.Core.DB.Parameter;
using DB = Autodesk.Revit.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Looked up by QiangMian and "KNWFSKZV"; NonShared makes a new instance for each import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KNWFSKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKnwfskzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {

        /// <summary>
        /// Writes to o only; the switch property must be a boxed bool, since the unboxing cast
        /// throws otherwise.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //1.管理指标中没有开启扣减功能，取原始基层
            if (!(bool)i.Properties[PropertyNames.DeductionSwitch])
            {
                // Nothing is deducted, so a volume of 1.5 in is 1.5 out.
                o.DedactVolume = i.Volume;
                return;
            }
            // Any base other than a wall or floor returns with o untouched.
            if (i.Component is DB.Wall || i.Component is DB.Floor)
            { 
                SpatialElementBoundaryOptions boundaryOptions = new SpatialElementBoundaryOptions();
                // Applied to the base component before the target's boundaries are obtained.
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
                    // The solid extends 1 foot along +Z; a 5 square foot loop gives 5 cubic feet.
                    innerPolygonsSolid = GeometryCreationUtilities.CreateExtrusionGeometry(floorCurveLoopList, 2*XYZ.BasisZ, 1, floorPloygonsOptions);
                }
                // Passed null when the loop list is empty.
                this.AssignmentDeductionVolume(innerPolygonsSolid, i, o); 
            }
        }
    }
}
