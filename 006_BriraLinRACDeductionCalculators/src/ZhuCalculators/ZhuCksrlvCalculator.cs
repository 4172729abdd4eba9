/*
 * Handles CKSRLV deductions for ZhuRebars with a single gate: a component whose system contains
 * "石混" passes through flagged NeedToDeclare, and every other component goes to base HandleZhuCal.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// 混凝土-抗剪（拉）素混体积计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuRebars, "CKSRLV")]
    public class ZhuCksrlvCalculator : BaseZhuDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if (i.ComponentEntity.Params.System.Contains("石混"))
            {
                o.Info = "石混不处理";
                o.Flag = ResultFlag.NeedToDeclare;
                // TypeRawValue is assigned to both Output and RawValue, so this case leaves the
                // type value unchanged.
                o.Output = o.TypeRawValue;
                o.RawValue = o.TypeRawValue;
                return;
            }
            base.HandleZhuCal(i, o);
        }
    }
}
