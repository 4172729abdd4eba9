/*
 * Defines a MEF-exported link-document view-model: a list of link rows, an imported
 * binding-management service, and two exported commands for showing the link-document page and the
 * binding page. A new instance is made for each import, and each one clears the session's selected
 * link document when it is built.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Common.Command2;
using BriraLin.RAC.Common.Event;
using BriraLin.RAC.Core.Constant;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.Services;
using BriraLin.RAC.UserInterfaces.Services.FamilySizeTableService;
using BriraLin.RAC.UserInterfaces.Services.HyLinkDocService;
using BriraLin.RAC.UserInterfaces.Utility;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.LinkDocument.ViewModels
{
    /// <summary>
    /// 本地关联模型查看的ViewModel
    /// </summary>
    [Export(typeof(LinkDocManagementViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LinkDocManagementViewModel: ViewModelBase
    {
        public IList<LinkDocItemViewModel> RevitLinkDocumentViewModel { get; set; }

        /// <summary>
        /// Filled by MEF after construction, so it is still null inside the constructor.
        /// </summary>
        [Import]
        public BindingManagementService BindingManagementService { get; set; }

        /// <summary>
        /// 命令调用，显示本地关联模型的View
        /// </summary>
        [Export]
        public DelegateCommand<object> DisplayLinkDocumentPageCommand { get; set; }

        /// <summary>
        /// 命令调用，显示关联模型绑定的页面
        /// </summary>
        [Export]
        public DelegateCommand<object> BindingManagementPageCommand { get; set; }

        public LinkDocManagementViewModel()
        {
            // Each new instance starts with no link document selected for the whole session.
            SessionManager.Current.SelectedLinkDocument = null;
        }

        public void ShowLinkDocManagement(object obj)
        {
        }

        public void ShowBindingManagement(object obj)
        {
        }
    }
}
