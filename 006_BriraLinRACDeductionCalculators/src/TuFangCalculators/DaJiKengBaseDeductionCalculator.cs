/*
 * Declares a base class whose public ExecuteDaJiKengDeduct takes the options and result but has an
 * empty body, so o is left untouched.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.TuFangCalculators
{
    public class DaJiKengBaseDeductionCalculator : BaseDeductionCalculator
    {
        //133 大基坑——基础实体基础扣减量计算
        public void ExecuteDaJiKengDeduct(CalculatorOptions i, InterResult o)
        {
        }
    }
}
