/*
 * Keeps the inherited deduction but changes which components it subtracts: those
 * GetAllComponentsByPosition returns for the current component and model with position key "1".
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Report;
using BriraLin.RAC.Core.DB.Report.Datas;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    // NQ1KLBV
    // 顶板模板的工程量计算公式
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Unit_HVAC, "NQ1KLBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
  
    public class QiangNq1KlbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        // 获取要扣减的构件集合
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // The string key is the only difference from the NQ1KYDV calculator, which passes "5".
            return i.ModelComponentsInfo.GetAllComponentsByPosition(i.Component, i.Model, "1");
        }
    }
}
