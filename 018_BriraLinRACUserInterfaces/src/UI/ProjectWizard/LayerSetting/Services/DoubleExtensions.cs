using System;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.Services
{
    /// <summary>
    /// Storey values kept to a number of decimals.
    /// </summary>
    public static class DoubleExtensions
    {
        /// <summary>
        /// The value rounded to that many decimals.
        /// </summary>
        public static double GetValidity(this double value, int digits)
        {
            return Math.Round(value, digits);
        }
    }
}
