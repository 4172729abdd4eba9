/*
 * View model for a dialog that picks one feature item from a list read through the imported data
 * manager. The caller first runs InitData with a project number, parent id and library type. That
 * call resets the list and then fills it from the data manager according to the type. The search
 * command looks up the typed text in that list and selects the first hit. The confirm, cancel and
 * double-click commands end the dialog by setting DialogResult, which the view is notified of.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;
using BriraLin.RAC.Core.DB.MethodOfWork.ProjectFeature;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.Core.CalDbManager;


namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels
{
    /// <summary>
    /// NonShared means every import gets a new instance, so one dialog's selection and list never
    /// leak into the next.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AddMethodFeatureViewModel : NotificationObject
    {
        /// <summary>
        /// Set by composition through CalDbDataManager. InitData calls into it for three of the
        /// library types, so the instance must be composed before InitData runs.
        /// </summary>
        private ICalDbDataManager m_CalDbDataManager;
        /// <summary>
        /// Null until a command decides; Confirm, Cancel and DoubleClick then set true or false.
        /// </summary>
        private bool? m_DialogResult = null;
        private IList<ItemFeature> m_ProjectFeatureDatas;
        private ItemFeature m_SelectedFeature;
        /// <summary>
        /// InitData(string) points this at the same list as m_ProjectFeatureDatas.
        /// </summary>
        private IList<ItemFeature> m_pResultSearchResult;
        private string m_SearchText;
        /// <summary>
        /// Stored by InitData(string) and passed to the data manager by the three-argument
        /// InitData.
        /// </summary>
        private string _projectNumber;

        /// <summary>
        /// The commands are created without a can-execute predicate, so Prism reports them as
        /// always executable.
        /// </summary>
        public AddMethodFeatureViewModel()
        {
            SearchCommand = new DelegateCommand(searchCommand_Execute);
            ConfirmCommand = new DelegateCommand(ConfirmCommand_Execute);
            CancelCommand = new DelegateCommand(CancelCommand_Execute);
            DoubleClickCommand = new DelegateCommand(DoubleClickCommand_Execute);
        }

        /// <summary>
        /// Filled by MEF during composition, not by the constructor.
        /// </summary>
        [Import]
        public ICalDbDataManager CalDbDataManager
        {
            get { return m_CalDbDataManager; }
            set { m_CalDbDataManager = value; }
        }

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
        /// Empty search text clears the selection and warns instead of searching. A null result
        /// clears the selection and keeps the list; otherwise the first hit becomes the selection.
        /// </summary>
        private void searchCommand_Execute()
        {
            // Only null or "" skips the search; whitespace-only text is still searched.
            if (!string.IsNullOrEmpty(m_SearchText))
            {
                // A new strategy is created on every search and runs over the list currently held
                // in m_ProjectFeatureDatas.
                ITextSearchStrategy search = new UnitWorkIndexTextSearchStrategy();
                var searchResult = search.SearchTextByUnitWork(m_SearchText, m_ProjectFeatureDatas);
                if (searchResult == null)
                {
                    SelectedFeature = null;
                    // The list is raised even though it is unchanged, so bound views refresh.
                    this.RaisePropertyChanged("ProjectFeatureDatas");
                    MessageBox.Show("该名称不存在，请输入有效名称！", "系统提示", MessageBoxButton.OK, MessageBoxImage.Question);
                }
                else
                {
                    // The selection and list are raised so the view shows the hit.
                    SelectedFeature = searchResult[0];
                    this.RaisePropertyChanged("ProjectFeatureDatas");
                }
            }
            else
            {
                // Writes the field directly, so no SelectedFeature change is raised here.
                m_SelectedFeature = null;
                MessageBox.Show("请输入名称！", "系统提示", MessageBoxButton.OK, MessageBoxImage.Question);
            }
        }

        private void ConfirmCommand_Execute()
        {

            // Confirming with nothing selected sets false, the same outcome as Cancel.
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

        private void DoubleClickCommand_Execute()
        {
            // Unlike Confirm, a double-click sets true without checking whether a feature is
            // selected.
            DialogResult = true;
        }

        /// <summary>
        /// 根据工程不同 给出不同的库（清单 定额）
        /// </summary>
        /// <param name="projectnumber">工程Id</param>
        /// <param name="projectType">库类型</param>
        public void InitData(string projectnumber, int parentId, string projectType)
        {
            // This must run first: it stores _projectNumber, which the switch below passes to the
            // data manager, and it resets the list.
            InitData(projectnumber);
            // The type is matched as an exact string. Two of the cases both call
            // GetProjectQDFeatures, and any unmatched type leaves the list null. These assignments
            // go to the field, so no ProjectFeatureDatas change is raised until a later search
            // raises it.
            switch (projectType)
            {
                case "清单元素":
                    m_ProjectFeatureDatas = this.m_CalDbDataManager.GetProjectQDFeatures(_projectNumber, parentId);
                    break;
                case "预算项目":
                    m_ProjectFeatureDatas = this.m_CalDbDataManager.GetProjectStdCateroryListByProId(_projectNumber, parentId);
                    break;
                case "科目":
                    m_ProjectFeatureDatas = this.m_CalDbDataManager.GetProjectQDFeatures(_projectNumber, parentId);
                    break;
                case "专家":
                    // A null list here replaces the empty list created by InitData(string).
                    m_ProjectFeatureDatas = null;
                    break;
                case "预算定额":
                    m_ProjectFeatureDatas = null;
                    break;
                default:
                    m_ProjectFeatureDatas = null;
                    break;
            }

        }


        /// <summary>
        /// After this call, both m_ProjectFeatureDatas and m_pResultSearchResult refer to one new
        /// empty list.
        /// </summary>
        public void InitData(string projectnumber)
        {
            // The number is kept as written (a bill item's number keeps its leading zeros).
            _projectNumber = projectnumber;
            m_ProjectFeatureDatas = null;
            if (m_ProjectFeatureDatas == null)
            {
                m_ProjectFeatureDatas = new List<ItemFeature>();
                m_pResultSearchResult = new List<ItemFeature>();

            }

            // Both fields now share one instance, so adding to one shows in the other.
            m_pResultSearchResult = m_ProjectFeatureDatas;

        }

        /// <summary>
        /// Returns true exactly when a feature is given; for example, null gives false.
        /// </summary>
        private bool Confirm_Enable(ItemFeature feature)
        {
            bool isEnabled = true;
            if (feature == null)
            {
                isEnabled = false;
            }
            else
            {
                isEnabled = true;
            }
            return isEnabled;
        }



    }
}
