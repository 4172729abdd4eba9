namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.QdDeViewModel
{
    /// <summary>
    /// The item selected in a panel's item list.
    /// </summary>
    public class SelectedItemArgs
    {
        public object OriginalSource { get; set; }
    }
}
