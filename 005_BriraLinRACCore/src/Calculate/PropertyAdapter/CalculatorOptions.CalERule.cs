namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// The calculation rule a deduction runs under: whose quantity it deducts from (0 the component
    /// itself, 1 its host), its action (-1 none) and the unit of the quantity it works on.
    /// </summary>
    public class CalERule
    {
        public int DeductionType { get; set; }
        public int Action { get; set; }
        public int WorkAttrType { get; set; }
    }

    public partial class CalculatorOptions
    {
        private CalERule _currentCalERule;

        /// <summary>The calculation rule of this run (deducting from the component itself unless set).</summary>
        public CalERule CurrentCalERule
        {
            get { return _currentCalERule ?? (_currentCalERule = new CalERule()); }
            set { _currentCalERule = value; }
        }
    }
}
