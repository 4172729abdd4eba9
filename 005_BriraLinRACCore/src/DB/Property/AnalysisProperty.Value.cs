namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// The value of an analysis property as the table calculators read it.
    /// </summary>
    public partial class AnalysisProperty
    {
        /// <summary>
        /// The property's value (the same as Value).
        /// </summary>
        public double DoubleValue
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>
        /// The value the property's formula gave.
        /// </summary>
        public double GetFormulaValue()
        {
            return Value;
        }
    }
}
