/*
 * Registers a TiJiao calculator under the key "KNTFSKQDVE". The NonShared policy creates a new
 * instance per import, and the base class helper performs the whole deduction.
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
    [ComponentExport(typeof(IDeductionCalculator), Types.ComponentType.TiJiao, "KNTFSKQDVE")]
    public class TiJiaoKntfskqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Passes YingJian_TFSBQSC and 0 with no fifth argument, matching KNTFSACMCC, KNTFSACQDC
        /// and KNTFSKMCVE. Only the export key tells these four calculators apart.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            CalcShiNeiKongTianTianFangWa(i, o, Types.ComponentType.YingJian_TFSBQSC, 0);
        }
    }
}
