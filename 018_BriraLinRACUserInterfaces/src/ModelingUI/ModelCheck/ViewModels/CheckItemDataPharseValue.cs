namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.ViewModels
{
    /// <summary>
    /// When a check item runs (CheckItemDataViewModel.Pharse).
    /// </summary>
    public static class CheckItemDataPharseValue
    {
        /// <summary>
        /// Over the project's whole data set.
        /// </summary>
        public const string DataCollect = "DataCollect";

        /// <summary>
        /// Over the components of the ticked layers and types.
        /// </summary>
        public const string Space = "Space";
    }
}
