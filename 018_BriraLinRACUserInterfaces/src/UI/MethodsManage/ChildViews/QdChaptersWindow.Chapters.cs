namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViews
{
    public partial class QdChaptersWindow
    {
        /// <summary>
        /// Lists the bill items found by the code.
        /// </summary>
        public void ShowChapters(string code)
        {
            if (ViewModel != null)
                ViewModel.QdItemsViewModel.SearchTextCommand.Execute(code);
        }

        /// <summary>
        /// Lists the bill items unfiltered.
        /// </summary>
        public void ClearChapters()
        {
            ShowChapters(string.Empty);
        }
    }
}
