/*
 * Registers a calculator for the TiJiao component type under the key "KNTFSACCC". Its NonShared
 * creation policy gives every import a new instance, and the deduction itself is handed to the
 * base class.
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
    /// 土方 - 土方填方设备室内空填方安
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), Types.ComponentType.TiJiao, "KNTFSACCC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoKntfsacccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    { 
        /// <summary>
        /// Hands the options and result straight to CalcShiNeiKongTianTianFangWa with
        /// YingJian_TFSKCV and 0.3. KNTFSKCVE passes the same arguments, so editing one calculator
        /// alone makes the two behave differently.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            CalcShiNeiKongTianTianFangWa(i, o, Types.ComponentType.YingJian_TFSKCV, 0.3);
        }
    }
}
