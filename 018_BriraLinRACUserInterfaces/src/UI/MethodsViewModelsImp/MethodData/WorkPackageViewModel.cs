namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    /// <summary>
    /// Another product's current work package; this product has none.
    /// </summary>
    public static class WorkPackageViewModel
    {
        public static object WorkPackage
        {
            get { return null; }
        }
    }
}
