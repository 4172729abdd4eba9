namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// The unit of a result's value and the value as a number text.
    /// </summary>
    public partial class InterResult
    {
        public string Unit { get; set; }

        public string ParseValue { get; set; }
    }
}
