/*
 * Registers a TiJiao calculator under the key "KNTFSACQDC". A new instance is built per import
 * because creation is NonShared, and the deduction is done by the base class.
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
    /// 土方 - 土方填方设备室内安填方挖
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), Types.ComponentType.TiJiao, "KNTFSACQDC")]
    public class TiJiaoKntfsacqdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Uses YingJian_TFSBQSC with 0 and no fifth argument, the same call as KNTFSACMCC,
        /// KNTFSKMCVE and KNTFSKQDVE. A change here leaves those calculators untouched.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            CalcShiNeiKongTianTianFangWa(i, o, Types.ComponentType.YingJian_TFSBQSC, 0);
        }
    }
}
