using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>A deduction in force, as a calculator: the component it is for and the kinds it deducts.</summary>
    public class GlobalCalculator
    {
        public GlobalCalculator(ComponentType dependent, IEnumerable<ComponentType> deducted)
        {
            Calculator = new RuleCalculatorDefinition(dependent, deducted.ToList());
        }

        public RuleCalculatorDefinition Calculator { get; private set; }
    }

    public class RuleCalculatorDefinition
    {
        public RuleCalculatorDefinition(ComponentType dependent, IList<ComponentType> deducted)
        {
            DependentComponent = dependent;
            DeductionComponent = deducted;
        }

        /// <summary>The component type the deduction is for.</summary>
        public ComponentType DependentComponent { get; private set; }

        /// <summary>The component types it deducts (null for none).</summary>
        public IList<ComponentType> DeductionComponent { get; private set; }
    }

    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>
        /// The deductions in force for the component being calculated: one for the rules the engine hands
        /// over (the kinds they deduct), none without a rule.
        /// </summary>
        protected IEnumerable<object> m_calculators
        {
            get
            {
                var rules = Option == null ? null : Option.DeductionRuleItemList ?? (Option.DeductionRuleItem == null ? null : new[] { Option.DeductionRuleItem });
                if (rules == null || Compoent == null)
                {
                    return Enumerable.Empty<object>();
                }
                return new object[] { new GlobalCalculator(Compoent.ComponentType, rules.Select(r => r.DeductTypeId).Distinct()) };
            }
        }

        /// <summary>The components of the kind meeting the component with the id (its Id value) that hosts them.</summary>
        protected IEnumerable<ModelInstance> GetDeduct(string hostId, ComponentType dependent, ComponentType deducted)
        {
            var host = CurrentModel.Instances.FirstOrDefault(c => c.ComponentType == dependent && new NamedValueDictionary(c)[GlobalVar.Id] + string.Empty == hostId);
            return host == null ? Enumerable.Empty<ModelInstance>() : CurrentModel.GetIntersectComponents(host).Where(c => c.ComponentType == deducted);
        }
    }
}
