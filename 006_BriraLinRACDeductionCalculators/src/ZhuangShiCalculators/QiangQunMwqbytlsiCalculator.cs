/*
 * Deduction calculator exported via MEF for ComponentType.QiangQun under the key "MWQBYTLSI",
 * using a NonShared policy so each import gets a new instance. It sets doors and windows as the
 * deductions, then calls the base DeductComponent with the same arguments.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators {
    /// <summary>
    /// 墙裙墙面油漆刷色_扣除计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QiangQun, "MWQBYTLSI")]
    public class QiangQunMwqbytlsiCalculator : BaseZhuangShiDeductionCalculator {
        /// <summary>
        /// 内墙面油漆刷色_扣除计算
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o) {
            // Sets the deductions to the Doors and Windows group built by Deductions.OneOf, ahead
            // of the base run that follows.
            this.ConfigDeductions(this.Deductions.OneOf(
                this.Doors,
                this.Windows
            ));
            // The base deduction runs on options i and stores its outcome in result o.
            this.DeductComponent(i, o);
        }
    }
}
