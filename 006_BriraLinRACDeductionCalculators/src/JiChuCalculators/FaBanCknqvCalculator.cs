/*
 * Overrides the base choice of deduction components: it takes what _Query.ParentQuery yields for
 * the option's component and keeps only those with component type code 50351.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 地管沟电缆井口混凝土平均坡脚挖方量计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MODEL, "CKNQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanCknqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions option)
        {
            // ToList runs the filter at once and returns a new list, which is empty when nothing
            // matches.
            return _Query.ParentQuery(option.Component).Where(IsDeductType).ToList();
        }

        private bool IsDeductType(ModelInstance i)
        {
            // The enum is cast to int, so only the exact code passes.
            return (int)i.ComponentType == 50351;
        }
    }
}
