namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    /// <summary>
    /// A bill row's component editor dialog.
    /// </summary>
    public interface ICompView
    {
        bool? ShowDialog();
    }
}
