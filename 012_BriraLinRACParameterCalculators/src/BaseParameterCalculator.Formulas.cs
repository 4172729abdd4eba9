using BriraLin.RAC.ParameterCalculators.Formulas;

namespace BriraLin.RAC.ParameterCalculators
{
    /// <summary>
    /// The formulas the parameter calculators evaluate over a component's values (a balcony edge's
    /// lengths L1..L4 and height H1, an area found before), the parser they evaluate them with and
    /// the number of decimals results keep.
    /// </summary>
    public abstract partial class BaseParameterCalculator
    {
        /// <summary>
        /// The parser the calculator's formulas are evaluated with (its values are set one by one).
        /// </summary>
        protected readonly FormulaParser exparser = new FormulaParser();

        /// <summary>
        /// The number of decimals an area keeps (a volume keeps one more).
        /// </summary>
        protected int dlen = 2;

        /// <summary>
        /// An area: the edge's four lengths laid along its height (l1..l4 by h1).
        /// </summary>
        protected string ps_mianji = "(l1 + l2 + l3 + l4) * h1";

        /// <summary>
        /// A volume: an area found before by the height (area by h1).
        /// </summary>
        protected string ps_tj = "area * h1";

        /// <summary>
        /// The measure of an area found before over the height (area by h1), read as a volume.
        /// </summary>
        protected string ps_mj = "area * h1";
    }
}
