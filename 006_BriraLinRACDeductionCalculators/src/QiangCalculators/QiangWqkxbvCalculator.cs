/*
 * Supplies the Q_Qiang calculator for key WQKXBV as a non-shared MEF part; unlike the single-call
 * calculators, its override runs three CalculatePropertyValue calls in turn against the same
 * result o.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// 抗裂防水砂浆外墙面 游标上标10cm
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Q_Qiang, "WQKXBV")]
    public class QiangWqkxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Each of the three calls pairs 建筑面积 with a different area: the exterior formwork,
            // then the interior formwork, then the area of demolished elements on the wall.
            CalculatePropertyValue(o, "建筑面积", "外部模板面积");
            CalculatePropertyValue(o, "建筑面积", "内部模板面积");
            CalculatePropertyValue(o, "建筑面积", "墙上拆除图元面积");
        }
    }
}
