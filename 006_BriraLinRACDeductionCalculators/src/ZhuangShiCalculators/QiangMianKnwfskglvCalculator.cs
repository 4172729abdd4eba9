/*
 * Handles the QiangMian deduction under key "KNWFSKGLV". A switch that is off keeps the original
 * volume. Otherwise a wall or floor base has the target's boundaries offset by -1 and turned into
 * curve loops. These are extruded 1 foot upward, and the resulting solid goes to the base class,
 * which fills in the result.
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
    /// Found under QiangMian and "KNWFSKGLV"; NonShared means no instance is shared between
    /// imports.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KNWFSKGLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKnwfskglvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {

        /// <summary>
        /// Writes only to o, and requires the switch property to be a boxed bool for the cast to
        /// succeed.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //1.管理指标中没有开启扣减功能，取原始基层
            if (!(bool)i.Properties[PropertyNames.DeductionSwitch])
            {
                // No deduction: the output equals the input volume.
                o.DedactVolume = i.Volume;
                return;
            }
            // A base that is neither a wall nor a floor leaves o unset.
            if (i.Component is DB.Wall || i.Component is DB.Floor)
            { 
                SpatialElementBoundaryOptions boundaryOptions = new SpatialElementBoundaryOptions();
                // Applied to the base component before the target's boundaries are read.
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
                    // Extrudes 1 foot along +Z; for instance, a 3 square foot loop becomes a 3
                    // cubic foot solid.
                    innerPolygonsSolid = GeometryCreationUtilities.CreateExtrusionGeometry(floorCurveLoopList, 2*XYZ.BasisZ, 1, floorPloygonsOptions);
                }
                // The solid is null here whenever the loop list was empty.
                this.AssignmentDeductionVolume(innerPolygonsSolid, i, o); 
            }
        }
    }
}
