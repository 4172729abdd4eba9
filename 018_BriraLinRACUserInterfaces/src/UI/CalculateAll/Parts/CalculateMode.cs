namespace BriraLin.RAC.Core.Common.Utils
{
    /// <summary>
    /// A pass of the calculation, with the name its progress step shows.
    /// </summary>
    public class CalculateMode
    {
        public CalculateMode(CalculateType type)
        {
            Type = type;
        }

        public CalculateType Type { get; private set; }

        public string Description
        {
            get { return Type == CalculateType.Volume ? "计算构件体积" : "计算工程量"; }
        }
    }
}
