/*
 * Keeps the inherited deduction and changes only the set of components to subtract: those
 * GetAllComponentsByPosition returns for the current component and model under position key "5".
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
    // NQ1KYDV
    // 仰面挡板、柱帽模板工程量
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Unit_HVAC, "NQ1KYDV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNq1KydvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        // 获取要扣减的构件集合
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Passing "5" here is what separates this calculator from NQ1KLBV, which uses "1".
            return i.ModelComponentsInfo.GetAllComponentsByPosition(i.Component,i.Model, "5");
        }
    }
}
