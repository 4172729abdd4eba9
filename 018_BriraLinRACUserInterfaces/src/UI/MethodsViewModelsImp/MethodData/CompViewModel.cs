namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    /// <summary>
    /// Another product's component editor of bill rows: this product has no such dialog (CompView null).
    /// </summary>
    public static class CompViewModel
    {
        public static ICompView CompView
        {
            get { return null; }
        }

        public static bool IsDirty { get; set; }
    }
}
