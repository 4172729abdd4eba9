/*
 * A MEF-exported, non-shared view model that receives the bill-item, detail-item, work-content and
 * calculation-rule view models through property imports. Its two double-click events keep no
 * handlers of their own: add and remove forward each handler to the matching event on the imported
 * QdItemsViewModel or DeItemsViewModel. The imports must therefore be satisfied before anyone
 * subscribes, since forwarding dereferences those properties.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViewModels
{
    /// <summary>
    /// 工程量清单相关的章节TreeView的ViewModel
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QdChaptersViewModel : NotificationObject
    {
        /// <summary>
        /// 清单项视图模型
        /// </summary>
        [Import]
        public QdItemsViewModel QdItemsViewModel { get; set; }

        /// <summary>
        /// 工程量清单明细项目项视图模型
        /// </summary>
        [Import]
        public DeItemsViewModel DeItemsViewModel { get; set; }

        /// <summary>
        /// 工作内容项视图模型
        /// </summary>
        [Import]
        public WorkContentControlViewModel WorkContentViewModel { get; set; }

        /// <summary>
        /// 计算规则项视图模型
        /// </summary>
        [Import]
        public CalRuleViewModel CalRuleViewModel { get; set; }

        /// <summary>
        /// A bill item or a quota item double-clicked in its list.
        /// </summary>
        public event System.Action<QdItemViewModel> QdUserIntentionDoubleClick
        {
            // Handlers sit on the current QdItemsViewModel instance, so replacing that property
            // later leaves them attached to the old instance.
            add { QdItemsViewModel.QdUserDoubleClickEvent += value; }
            remove { QdItemsViewModel.QdUserDoubleClickEvent -= value; }
        }

        /// <summary>
        /// Forwards in the same way to DeItemsViewModel's event; remove only detaches a handler if
        /// that property still holds the instance that received the add.
        /// </summary>
        public event System.Action<DeItemViewModel> DeUserIntentionDoubleClick
        {
            add { DeItemsViewModel.DeUserDoubleClickEvent += value; }
            remove { DeItemsViewModel.DeUserDoubleClickEvent -= value; }
        }

        /// <summary>
        /// 设置清单和明细数据管理器
        /// </summary>
        /// <param name="manager"></param>
        public void SetQdDeDataManager(QdDeViewModelDataManager manager) { }
    }
}
