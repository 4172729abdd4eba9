using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// A result less the components of one model kind meeting the host (the default deduction
    /// over those components alone).
    /// </summary>
    public static class KindDeductions
    {
        public static void DedcutCompoent<T>(this InterResult result, CalculatorOptions options) where T : ModelInstance
        {
            new KindDeduction<T>().DedcutCompoent(options, result);
        }

        private class KindDeduction<T> : AbstractInstanceCalculator where T : ModelInstance
        {
            public override IList<ModelInstance> GetDeductComponents(CalculatorOptions options)
            {
                Option = options;
                return GetIntersectComponents(options).OfType<T>().Cast<ModelInstance>().Where(IsDeductComponent).ToList();
            }

            protected override bool IsDeductComponent(ModelInstance component)
            {
                return component is T && base.IsDeductComponent(component);
            }
        }
    }

    /// <summary>Model instances of the precast wall-panel kinds the NQK* deductions take out (none made by the model here).</summary>
    public class NFPMQiangNQK155C300 : ModelInstance
    {
    }

    public class NFPMQiangNQKJKBC200 : ModelInstance
    {
    }

    public class NFPMQiangNQKQilvC175 : ModelInstance
    {
    }
}
