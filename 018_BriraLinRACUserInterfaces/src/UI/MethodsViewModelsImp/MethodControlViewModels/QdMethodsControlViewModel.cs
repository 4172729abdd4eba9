/*
 * Gives callers of IQdMethodsOperator one entry point to the bill-of-quantities chapter guide,
 * chapter list and item detail panes, and MEF also imports the quota guide, list, detail and
 * resource view models alongside them. UpdateQd reloads the bill chapter tree and then refreshes
 * the bill detail pane from the list's selection. Resource-type updates are passed to
 * CalDbViewModel. IsActiveDeDb reports on the quota chapter list rather than the bill list, and
 * the search-text and item-type handlers act on the bill chapter guide and bill chapter list.
 */
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.ChapterTree;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.ItemDetail;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodControlViewModels
{
	/// <summary>
	/// With the NonShared policy, MEF creates a separate instance for each import of
	/// IQdMethodsOperator instead of one shared object.
	/// </summary>
	[Export(typeof(IQdMethodsOperator))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
    public class QdMethodsControlViewModel : NotificationObject, IQdMethodsOperator
    {
        #region 清单章节目录视图model
        /// <summary>
        /// 清单章节目录视图model
        /// </summary>
        [Import]
        public ChapterGuideQdViewModel ChapterGuideQdViewModel { get; set; }
        #endregion

        #region 清单章节列表视图Model
        /// <summary>
        /// 清单章节列表视图主Model
        /// </summary>
        [Import]
        public ChapterItemQdViewModel ChapterItemQdViewModel { get; set; }
        #endregion

        #region 清单章节内容model
        /// <summary>
        /// 清单章节类容Model
        /// </summary>
        [Import]
        public ItemDetailQdViewModel ItemDetailQdViewModel { get; set; }

        #endregion

        #region 参考定额目录视图model
        /// <summary>
        /// 参考定额目录视图model
        /// </summary>
        [Import]
        public ChapterGuideDeViewModel ChapterGuideDeViewModel { get; set; }
        #endregion

        #region 定额列表视图主model
        /// <summary>
        /// 定额列表视图主model
        /// </summary>
        [Import]
        public ChapterItemDeViewModel ChapterItemDeViewModel { get; set; }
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
        /// 清单用户双击计价定额事件
        /// </summary>
        public event Action<ItemBase> QdUserDoubleClickEvent;

        #region 方法
        /// <summary>
        /// 升级清单目录
        /// </summary>
        public void UpdateQd()
        {
            // Without an active bill chapter node nothing is reloaded, refreshed or logged.
            if (ChapterItemQdViewModel.ActiveChapterNode != null)
            {
                ChapterItemQdViewModel.LoadChapterTreeCmd.Execute(null);
				// The selection is read after the reload command has run, so the detail pane shows
				// the item selected once reloading ends; if nothing is selected, the detail pane
				// is left untouched.
				if (ChapterItemQdViewModel.SelectedChapterItem!= null)
				{
					ItemDetailQdViewModel.UpdateContent(ChapterItemQdViewModel.SelectedChapterItem);
				}
				
                LogUtil.LogInfo("Methods Window Switch ShowList Update ");
            }
        }


        /// <summary>
        /// The component type and the string are passed to CalDbViewModel unchanged, with no checks
        /// made here.
        /// </summary>
        public void UpdateQdZy(ComponentType zy, string cz)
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
                // This checks ChapterItemDeViewModel, the quota list, not ChapterItemQdViewModel,
                // so an open bill chapter alone does not make the result true.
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

        /// <summary>
        /// The given string becomes the bill chapter guide's search text as it is, with no trimming
        /// or checks.
        /// </summary>
        private void m_IDSpace_CompleteLoadPropCal(string obj)
        {
            this.ChapterGuideQdViewModel.SearchText = obj;
        }
        /// <summary>
        /// Only ItemCategory and ItemTotal change the bill list's CurrentViewItemType, and any
        /// other value leaves it as it was.
        /// </summary>
        private void m_IDSpace_CompleteLoadPropZyj(ChapterItemType obj)
        {
            switch (obj)
            {
                case ChapterItemType.ItemCategory:

                    this.ChapterItemQdViewModel.CurrentViewItemType = ChapterItemType.ItemCategory;
                    break;

                case ChapterItemType.ItemTotal:

                    this.ChapterItemQdViewModel.CurrentViewItemType = ChapterItemType.ItemTotal;
                    break;
            }
        }


        #endregion
    }
}
