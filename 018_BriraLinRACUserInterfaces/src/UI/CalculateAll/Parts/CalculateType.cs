namespace BriraLin.RAC.Core.Common.Utils
{
    /// <summary>
    /// The two passes of a calculation: the components' geometry (volumes), then their quantities.
    /// </summary>
    public enum CalculateType
    {
        Volume,
        Statistics
    }
}
