/*
 * Registers a TiJiao calculator under the key "KNTFSKMCVE". Each import receives its own instance
 * through the NonShared policy, and the base class carries out the deduction.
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
    /// 土方 - 土方填方设备室内空填方挖
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), Types.ComponentType.TiJiao, "KNTFSKMCVE")]
    public class TiJiaoKntfskmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Makes the same call as KNTFSACMCC, KNTFSACQDC and KNTFSKQDVE: YingJian_TFSBQSC with 0
        /// and no fifth argument. It leaves out the false that KNTFSACDC passes.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            CalcShiNeiKongTianTianFangWa(i, o, Types.ComponentType.YingJian_TFSBQSC, 0);
        }
    }
}
