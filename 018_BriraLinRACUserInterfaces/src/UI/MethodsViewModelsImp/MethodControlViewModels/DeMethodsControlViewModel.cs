/*
 * Gives callers of IDeMethodsOperator one entry point to the noise-reduction quota panes, whose
 * view models MEF fills in as imports. A refresh runs the chapter list's tree reload and then
 * passes the list's selected item to the detail pane. Resource-type requests go straight to
 * CalDbViewModel. Whether the quota database counts as active depends only on the chapter list
 * having an active chapter node, and a double-click on a chapter node is raised again as
 * DeUserDoubleClickEvent with the node's XML item.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.ChapterTree;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.ItemDetail;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodControlViewModels
{
	/// <summary>
	/// With the NonShared policy, MEF creates a separate instance for each import of
	/// IDeMethodsOperator instead of handing out one shared object.
	/// </summary>
	[Export(typeof(IDeMethodsOperator))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
    public class DeMethodsControlViewModel : NotificationObject, IDeMethodsOperator
    {
        #region 降噪定额目录视图model
        /// <summary>
        /// 降噪章节目录视图model
        /// </summary>
        [Import]
        public ChapterGuideDeViewModel ChapterGuideDeViewModel { get; set; }
        #endregion

        #region 降噪定额列表视图model
        /// <summary>
        /// 定额列表视图主model
        /// </summary>
        [Import]
        public ChapterItemDeViewModel ChapterItemDeViewModel { get; set; }
        #endregion

        #region 参考定额目录视图model
        /// <summary>
        /// 参考定额目录视图model
        /// </summary>
        [Import]
        public ItemDetailDeViewModel ItemDetailGuideDeViewModel { get; set; }
        #endregion

        #region 定额内容视图model
        /// <summary>
        /// 定额详细视图Model
        /// </summary>
        [Import]
        public ItemDetailDeViewModel ItemDetailDeViewModel { get; set; }
        #endregion

        #region 定额工料机视图model
        /// <summary>
        /// 定额工料机视图Model
        /// </summary>
        [Import]
        public CalDbViewModel CalDbViewModel { get; set; }
        #endregion

        /// <summary>
        /// 降噪用户双击计价定额事件
        /// </summary>
        public event Action<ItemBase> DeUserDoubleClickEvent;

        #region 方法
        /// <summary>
        /// 升级定额目录
        /// </summary>
        public void UpdateDe()
        {
            // Without an active chapter node the whole refresh is skipped, including the log line.
            if (ChapterItemDeViewModel.ActiveChapterNode != null)
            {
                ChapterItemDeViewModel.LoadChapterTreeCmd.Execute(null);
				// The selection is read only after the reload command has run, so the detail pane
				// gets whatever item the list holds once the reload ends; if nothing is selected,
				// the detail pane is left as it was.
				if (ChapterItemDeViewModel.SelectedChapterItem!=null)
				{
					ItemDetailDeViewModel.UpdateContent(ChapterItemDeViewModel.SelectedChapterItem);
				}
                
                LogUtil.LogInfo("Methods Window Switch ShowList Update  In DeMethods ");
            }
        }

        /// <summary>
        /// Both arguments go unchanged to CalDbViewModel, and this class adds no checks of its own.
        /// </summary>
        public void UpdateDeZy(ComponentType zy,string cz)
        {
        
            CalDbViewModel.UpdateGljViewModel(zy,cz);
        
        }


        /// <summary>
        /// 降噪定额数据库是否处于活动状态
        /// </summary>
        public bool IsActiveDeDb
        {
            get
            {
                // This is true exactly when the chapter list has an active chapter node, the same
                // condition UpdateDe tests before refreshing.
                if (ChapterItemDeViewModel.ActiveChapterNode != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private void m_IDSpace_CompleteLoadPropCal(string obj)
        {
            this.ChapterGuideDeViewModel.SearchText = obj;
        }
        /// <summary>
        /// Only ItemCategory and ItemTotal are mapped, and any other value leaves
        /// CurrentViewItemType unchanged.
        /// </summary>
        private void m_IDSpace_CompleteLoadPropZyj(ChapterItemType obj)
        {
            switch (obj)
            {
                case ChapterItemType.ItemCategory:

                    this.ChapterItemDeViewModel.CurrentViewItemType = ChapterItemType.ItemCategory;
                    break;

                case ChapterItemType.ItemTotal:

                    this.ChapterItemDeViewModel.CurrentViewItemType = ChapterItemType.ItemTotal;
                    break;
            }
        }

        /// <summary>
        /// The handler reads obj.ChapterNode, so obj must not be null. The event is raised only
        /// when something has subscribed, and because of the 'as' cast, subscribers receive null
        /// whenever the XML node is not an ItemBase.
        /// </summary>
        private void DeWinow_DoubleClickHandler(ChapterNodeViewModel obj)
        {
            //DE定额双击事件
            if (DeUserDoubleClickEvent != null)
            {
                DeUserDoubleClickEvent(obj.ChapterNode.ChapterXmlNode as ItemBase);
            }
        } 
        #endregion
	}
}
