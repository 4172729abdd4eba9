/*
 * Chooses which model components this exported calculator deducts, keeping from the options' full
 * component list only those that can be created as a PaiShuiGouInstance.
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
    /// 跳仰天沟D2，宽度>35CM，小于65CM 扣减碎石
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangSZB, "D2KQLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorD2KQLV : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Runs IsSuiShiChuangDao on each component and copies the matches into a new list, so
            // an empty AllComponents gives an empty list.
            return i.AllComponents.Where(t => IsSuiShiChuangDao(t)).ToList();
        }

        private bool IsSuiShiChuangDao(ModelInstance i)
        {
            // A component counts only when CreateInstance returns a non-null PaiShuiGouInstance.
            return i.CreateInstance<PaiShuiGouInstance>() != null;
        }
    }
}
