/*
 * Chooses the deduction components for this exported calculator: every component in the options
 * that yields a non-null PaiShuiGouInstance is kept.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// 跳仰天沟DK，宽度>35CM，小于65CM 扣减碎石
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangSZB, "DKTQLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorDKTQLV : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // The result is a new list in the original order of AllComponents, and is empty when
            // nothing matches.
            return i.AllComponents.Where(t => t.CreateInstance<PaiShuiGouInstance>() != null).ToList();
        }
    }
}
