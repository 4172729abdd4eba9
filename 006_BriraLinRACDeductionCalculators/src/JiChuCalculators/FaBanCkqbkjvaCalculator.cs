/*
 * For key "CKQBKJVA", returns the ParentQuery results for the option's component that carry type
 * code 50357, replacing the base class selection.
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
    /// 人（手）孔井土方 - 计放坡系数
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MODEL, "CKQBKJVA")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanCkqbkjvaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions option)
        {
            // Each call queries again and builds a fresh list, since the class holds no cached
            // state.
            return _Query.ParentQuery(option.Component).Where(IsDeductType).ToList();
        }

        private bool IsDeductType(ModelInstance i)
        {
            // The value is cast to int before the comparison, so the check is against the raw
            // code.
            return (int)i.ComponentType == 50357;
        }
    }
}
