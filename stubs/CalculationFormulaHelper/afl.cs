// Stand-in for the pricing calculation helper of a cost program (its assembly cannot be had; written from
// the caller in 018's progress client): the input of a pricing calculation, its model and its dressings,
// under the names the caller gives them.
namespace BriraLin.CalculationFormulaHelper
{
    public class afl
    {
        /// <summary>
        /// What is priced.
        /// </summary>
        public object aib { get; set; }

        /// <summary>
        /// The dressings it is priced with.
        /// </summary>
        public object afk { get; set; }
    }
}
