using System.Linq;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public static class DeductionCalculatorExtensions
    {
        /// <summary>
        /// Applies the calculator's deduction to a value: the value goes into a fresh result, the
        /// calculator deducts from it, and the result comes back. The calculator deducts once per
        /// component it lists (each handed to it as the options' DeductComponent); when the options
        /// already name the component, or the calculator lists none, it deducts once as the options
        /// stand.
        /// </summary>
        public static InterResult Calculate(this IDeductionCalculator calculator, CalculatorOptions options, double value)
        {
            var result = new InterResult(value) { Instance = options.CurrentInstance, CalcRuleId = options.DeductionRuleItem == null ? 0 : options.DeductionRuleItem.Id };
            // A calculator that deducts on the options' result deducts on the one handed back.
            options.InterResult = options.InterResult ?? result;
            var components = options.DeductComponent == null ? calculator.GetDeductComponents(options) : null;
            if (components == null || components.Count == 0)
            {
                calculator.DedcutCompoent(options, result);
                return result;
            }
            foreach (var component in components.ToList())
            {
                options.DeductComponent = component;
                calculator.DedcutCompoent(options, result);
            }
            options.DeductComponent = null;
            return result;
        }
    }
}
