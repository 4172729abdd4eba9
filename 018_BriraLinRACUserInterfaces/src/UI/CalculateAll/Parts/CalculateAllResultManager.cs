namespace BriraLin.RAC.UserInterfaces.UI.DynamicTotalStatistic.ViewModels
{
    /// <summary>
    /// The calculate-all result's state between screens.
    /// </summary>
    public class CalculateAllResultManager
    {
        private static readonly CalculateAllResultManager _instance = new CalculateAllResultManager();

        public static CalculateAllResultManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The user came back from the result screen (to the component attributes).
        /// </summary>
        public bool IsReturnedFromSynthesismanager { get; set; }
    }
}
