namespace BriraLin.RAC.Core.DB.Property
{
    public partial class InterResult
    {
        /// <summary>How the deduction came to its value (the text the finish deductions write).</summary>
        public string DedcuctionReason { get; set; }

        /// <summary>Records the value under the name on the result.</summary>
        public void AddResultItemValue(string name, double value)
        {
            this[name] = value;
        }
    }
}
