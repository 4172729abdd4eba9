using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.DB.Enum;


namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels
{
    /// <summary>
    /// MEF export with NonShared policy, so each import gets a fresh instance and no selection or
    /// search state carries over between dialogs.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AddMethodFeatureViewModel : NotificationObject
    {
        private ICalDbDataManager m_CalDbDataManager;
        private bool? m_DialogResult = null;
        private IList<ItemFeature> m_ProjectFeatureDatas;
        private ItemFeature m_SelectedFeature;
        private IList<ItemFeature> m_pResultSearchResult;
        private string m_SearchText;
        private string _projectNumber;

        /// <summary>
        /// Commands are created here and never reassigned, so bindings made once stay valid for the
        /// life of the instance.
        /// </summary>
        public AddMethodFeatureViewModel()
        {
            SearchCommand = new DelegateCommand(searchCommand_Execute);
            ConfirmCommand = new DelegateCommand(ConfirmCommand_Execute);
            CancelCommand = new DelegateCommand(CancelCommand_Execute);
            DoubleClickCommand = new DelegateCommand(DoubleClickCommand_Execute);
        }

        [Import]
        public ICalDbDataManager CalDbDataManager
        {
            get { return m_CalDbDataManager; }
            set { m_CalDbDataManager = value; }
        }

        /// <summary>
        /// The view observes this; true means an entry was picked, false means cancel or nothing
        /// selected, null means still open.
        /// </summary>
        public bool? DialogResult
        {
            get { return m_DialogResult; }
            set
            {
                m_DialogResult = value;
                this.RaisePropertyChanged("DialogResult");
            }
        }

        public IList<ItemFeature> ProjectFeatureDatas
        {
            get { return m_ProjectFeatureDatas; }
            set
            {
                m_ProjectFeatureDatas = value;
                this.RaisePropertyChanged("ProjectFeatureDatas");
            }
        }


        public ItemFeature SelectedFeature
        {
            get { return m_SelectedFeature; }
            set
            {
                m_SelectedFeature = value;
                this.RaisePropertyChanged("SelectedFeature");
            }
        }

        public string SearchText
        {
            get { return m_SearchText; }

            set
            {
                m_SearchText = value;
                this.RaisePropertyChanged("SearchText");
            }
        }

        public ICommand SearchCommand { get; private set; }
        public ICommand ConfirmCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        public ICommand DoubleClickCommand { get; private set; }

        /// <summary>
        /// Empty search text clears the selection and warns instead of searching. With no feature
        /// containing the text the selection is cleared; otherwise the first hit becomes the
        /// selection.
        /// </summary>
        private void searchCommand_Execute()
        {
            if (!string.IsNullOrEmpty(m_SearchText))
            {
                var searchResult = m_pResultSearchResult.Where(f => f.Feature != null && f.Feature.Contains(m_SearchText)).ToList();
                if (searchResult.Count == 0)
                {
                    SelectedFeature = null;
                    MessageBox.Show("该名称不存在，请输入有效名称！", "系统提示", MessageBoxButton.OK, MessageBoxImage.Question);
                }
                else
                {
                    SelectedFeature = searchResult[0];
                }
            }
            else
            {
                SelectedFeature = null;
                MessageBox.Show("请输入名称！", "系统提示", MessageBoxButton.OK, MessageBoxImage.Question);
            }
        }

        /// <summary>
        /// Confirming with no selection reports false, the same as cancel, so callers can read true
        /// as "a feature exists".
        /// </summary>
        private void ConfirmCommand_Execute()
        {

            if(m_SelectedFeature==null){
                DialogResult = false;
                return;
            }

            DialogResult = true;
        }

        private void CancelCommand_Execute()
        {
            DialogResult = false;
        }

        /// <summary>
        /// Sets true even when nothing is selected, unlike confirm.
        /// </summary>
        private void DoubleClickCommand_Execute()
        {
            DialogResult = true;
        }

        /// <summary>
        /// The features of the bill item (its number), the one with the feature id picked (the row
        /// being changed, named by its text).
        /// </summary>
        /// <param name="projectnumber">清单编码</param>
        /// <param name="parentId">特征库Id</param>
        /// <param name="projectType">特征名称</param>
        public void InitData(string projectnumber, int parentId, string projectType)
        {
            InitData(projectnumber);
            SelectedFeature = m_ProjectFeatureDatas.FirstOrDefault(f => f.FeatureId == parentId);
        }


        /// <summary>
        /// The features (项目特征) of the bill item with this number in the rule database in use; none
        /// when it has no such item.
        /// </summary>
        public void InitData(string projectnumber)
        {
            _projectNumber = projectnumber;
            var dbData = m_CalDbDataManager.GetActiveDbData(ModeMap.WORKING);
            var chapterItems = dbData == null ? null : dbData.GetChapterItemManager(ChapterItemType.Qd);
            var item = chapterItems == null || string.IsNullOrEmpty(projectnumber) ? null : chapterItems.GetItem(projectnumber) as ItemQd;
            ProjectFeatureDatas = item == null ? new List<ItemFeature>() : item.Features.Values.OrderBy(f => f.Id).ToList();

            // Both fields now refer to the same list instance, so changes to one show in the
            // other.
            m_pResultSearchResult = m_ProjectFeatureDatas;

        }

        /// <summary>
        /// Returns true only for a non-null feature.
        /// </summary>
        private bool Confirm_Enable(ItemFeature feature)
        {
            bool flag = true;
            if (feature == null)
            {
                flag = false;
            }
            else
            {
                flag = true;
            }
            return flag;
        }



    }
}
