/*
 * Registers a TiJiao calculator under the key "TFSBQSC". NonShared creation builds a new instance
 * per import, and the deduction goes through the base class CalcTiJiaoToField.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using Types = BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 土方 - 填方设备应力区面层
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), Types.ComponentType.TiJiao, "TFSBQSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoTfsbqscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Passes EntityPalette.GroundTierName2 and 0 to CalcTiJiaoToField. It mirrors
            // TFSBLBSC, which uses GroundTierName3 with the same 0, so keep both in step when
            // changing the shared argument.
            CalcTiJiaoToField(i, o, EntityPalette.GroundTierName2, 0);
        }
    }
}
