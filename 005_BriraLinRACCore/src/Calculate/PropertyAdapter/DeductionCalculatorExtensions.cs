using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public static class DeductionCalculatorExtensions
    {
        /// <summary>
        /// Applies the calculator's deduction to a value: the value goes into a fresh result, the
        /// calculator deducts from it, and the result comes back.
        /// </summary>
        public static InterResult Calculate(this IDeductionCalculator calculator, CalculatorOptions options, double value)
        {
            var result = new InterResult(value);
            calculator.DedcutCompoent(options, result);
            return result;
        }
    }
}
