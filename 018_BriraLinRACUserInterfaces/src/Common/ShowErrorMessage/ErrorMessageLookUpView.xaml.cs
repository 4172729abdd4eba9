/*
 * A window that the container exports as a fresh instance per request and whose view model arrives
 * by property import; Initialize passes a level string on to that view model.
 */
using System.ComponentModel.Composition;
using System.Windows;
using BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage.ViewModels;
namespace BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage
{
    /// <summary>
    /// ErrorMessageLookUpView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ErrorMessageLookUpView : BimWindowBase
    {
        private bool isInitialized;

        public ErrorMessageLookUpView()
        {
            InitializeComponent();
        }

        [Import]
        public ErrorMessageLookUpViewModel ErrorMessageLookUpViewModel { get; set; }
        public void Initialize(string level)
        {
            // Does nothing if the import was never filled.
            ErrorMessageLookUpViewModel?.Initialize(level);
            isInitialized = true;
        }
    }
}
