/*
 * Registers a TiJiao calculator under the key "KNTFSKTCV". Every import gets a fresh instance
 * because creation is NonShared, and the deduction is left to a base class method.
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
    /// 土方 - 土方填方设备室内空填方槽
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), Types.ComponentType.TiJiao, "KNTFSKTCV")]
    public class TiJiaoKntfsktcvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Among the calculators here, only this one uses YingJian_TFSKX. It pairs that type with
        /// the same 0.3 that the KNTFSACCC and KNTFSKCVE calculators use with YingJian_TFSKCV.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            CalcShiNeiKongTianTianFangWa(i, o, Types.ComponentType.YingJian_TFSKX, 0.3);
        }
    }
}
