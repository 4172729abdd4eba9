/*
 * Registers a TiJiao calculator under the key "TFSBLBSC". The NonShared policy gives each import
 * its own instance, and the deduction goes through CalcTiJiaoToField instead of the helper the
 * KNTFS calculators use.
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
    /// 土方 - 填方设备应力区垫层；
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), Types.ComponentType.TiJiao, "TFSBLBSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoTfsblbscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Calls CalcTiJiaoToField with EntityPalette.GroundTierName3 and 0. TFSBQSC makes the same
        /// call with GroundTierName2, so the tier name is all that differs between the two.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            CalcTiJiaoToField(i, o, EntityPalette.GroundTierName3, 0);
        }
    }
}
