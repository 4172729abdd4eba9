/*
 * Registers a TiJiao calculator under the key "KNTFSKCVE". NonShared creation means each import
 * gets a separate instance, and the deduction runs in a base class helper.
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
    [ComponentExport(typeof(IDeductionCalculator), Types.ComponentType.TiJiao, "KNTFSKCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoKntfskcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    { 
        /// <summary>
        /// Calls CalcShiNeiKongTianTianFangWa with YingJian_TFSKCV and 0.3, exactly as KNTFSACCC
        /// does. Keep the two in step if they must keep producing matching deductions.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            CalcShiNeiKongTianTianFangWa(i, o, Types.ComponentType.YingJian_TFSKCV, 0.3);
        }
    }
}
