using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows.Controls;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.UI.LinkDocument.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.LinkDocument
{
    /// <summary>
    /// BindingManagementWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class BindingManagementWindow : BimWindowBase
    {
        /// <summary>
        /// Set by MEF composition, not by the constructor, so it is null until the window has been
        /// composed; it is the window's data context.
        /// </summary>
        [Import]
        public BindingManagementViewModel BindingManagementViewModel
        {
            get { return DataContext as BindingManagementViewModel; }
            set { DataContext = value; }
        }

        public BindingManagementWindow()
        {
            this.InitializeComponent();
        }
    }
}
