using System.Xml.Serialization;

namespace BriraLin.RAC.Core.DB.Enum
{
    /// <summary>
    /// Starts at 1, so 0 is not a valid mode.
    /// </summary>
    public enum DeductMode
    {
        /// <summary>
        /// Neither deducted nor increased.
        /// </summary>
        Normal = 0,
        Deduction = 1,
        Increase = 2,
        Mergence = 3,
    }
}
