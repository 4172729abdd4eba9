using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Forms;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.LinkDocument.ViewModels;
using BriraLin.RvtWrapper.Core.DB;
using MessageBox = System.Windows.MessageBox;

namespace BriraLin.RAC.UserInterfaces.UI.LinkDocument
{
    /// <summary>
    /// Interaction logic for LinkDocManagement.xaml
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class LinkDocManagement : BimWindowBase
    {
        #region 字段

        /// <summary>
        /// Filled by MEF only when the window itself comes from the container; a window made with
        /// new leaves this null.
        /// </summary>
        [Import]
        public LinkDocManagementViewModel LinkDocManagementViewModel { get; set; }

        #endregion

        #region 构造函数

        public LinkDocManagement()
        {
            InitializeComponent();
            // Hooked in the constructor so every instance MEF creates cancels its own close.
            this.Closing += new System.ComponentModel.CancelEventHandler(this.LinkDocManagement_Closing);
        }

        #endregion

        #region 事件方法

        private void LinkDocManagement_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is always cancelled, so this window is never closed by the user or by
            // Close(); it is hidden instead and shown again by the link commands.
            e.Cancel = true;
            this.Hide();
        }
        #endregion
    }
}
