namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.ViewModels
{
    /// <summary>
    /// The group of checks a check item belongs to (CheckItemDataViewModel.Module).
    /// </summary>
    public static class CheckItemDataModuleValue
    {
        /// <summary>Wall and beam sizes.</summary>
        public const string ComponentInfoCheck = "ComponentInfoCheck";

        /// <summary>The form of components (their overlaps) and rules without a group of their own.</summary>
        public const string AutoFormCheck = "AutoFormCheck";

        /// <summary>Room net areas.</summary>
        public const string MaxARBNetAreaCheck = "MaxARBNetAreaCheck";

        /// <summary>Slab sizes.</summary>
        public const string MinSlabSizeCheck = "MinSlabSizeCheck";

        /// <summary>Balcony and bay-window geometry.</summary>
        public const string DecorativeComponentGeometryCheck = "DecorativeComponentGeometryCheck";
    }
}
