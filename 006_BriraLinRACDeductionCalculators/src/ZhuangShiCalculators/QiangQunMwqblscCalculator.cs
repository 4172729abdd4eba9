/*
 * Deduction calculator for ComponentType.QiangQun parts, exported through MEF under the key
 * "MWQBBLSC" as NonShared, so each import gets its own instance. Its override sets doors and
 * windows as the deductions and then hands off to the base DeductComponent.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 内墙面墙裙脚手架_扣除计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QiangQun, "MWQBBLSC")]
    public class QiangQunMwqblscCalculator : BaseZhuangShiDeductionCalculator
    {
        /// <summary>
        /// 内墙立面砂浆找平_扣除计算
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Deductions.OneOf joins the Doors and Windows sets into the single group handed to
            // ConfigDeductions; this comes first so the base run below uses it.
            this.ConfigDeductions(this.Deductions.OneOf(this.Doors, this.Windows));
            // The base deduction runs with the caller's options i and writes into result o.
            this.DeductComponent(i, o);
        }
    }
}
