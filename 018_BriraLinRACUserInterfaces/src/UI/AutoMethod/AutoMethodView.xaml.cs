/*
 * Shows the automatic-method window, with a new instance for each import; the injected view model
 * is stored as the data context, and reading ViewModel returns null if the data context holds
 * another type.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.AutoMethod.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.AutoMethod
{
    /// <summary>
    /// AutoMethodView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class AutoMethodView : BimWindowBase
    {
        [Import]
        public AutoMethodViewModel ViewModel
        {
            get { return DataContext as AutoMethodViewModel; }
            set { DataContext = value; }
        }

        public AutoMethodView()
        {
            InitializeComponent();
        }
    }
}
