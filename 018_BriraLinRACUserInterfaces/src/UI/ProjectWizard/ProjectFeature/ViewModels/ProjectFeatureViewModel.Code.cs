using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.Models;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ProjectFeature.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.Service;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ProjectFeature.ViewModels
{
    /// <summary>
    /// The project's features (工程特征): the project information items marked as features, each
    /// with the project's value. Shared MEF export, so the wizard and the control both see one
    /// instance and one set of feature items.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ProjectFeatureViewModel : NotificationObject
    {
        /// <summary>
        /// The page's button in the wizard.
        /// </summary>
        public BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ViewModel.RadioButtonViewModel RadioButtonViewModel { get; set; }

        [Import]
        public IProjInfoManager ProjInfoManager { get; set; }
        [Import]
        public IRevitModelManager RMDataManage { get; set; }
        [Import]
        private IModifiedProjectInfoManager ModifiedProjectInfoManager { get; set; }

        private bool _IsCalculateDefine;
        public bool IsCalculateDefine
        {
            set
            {
                if (_IsCalculateDefine != value)
                {
                    _IsCalculateDefine = value;
                    RaisePropertyChanged(()=> IsCalculateDefine);
                }
            }

            get
            {
                return _IsCalculateDefine;
            }
        }

        private bool _IsProjectOverView;
        public bool IsProjectOverView
        {
            set
            {
                if (_IsProjectOverView != value)
                {
                    _IsProjectOverView = value;
                    RaisePropertyChanged(() => IsProjectOverView);
                }
            }

            get { return _IsProjectOverView; }
        }

        private bool _IsEarthWorkDefine;
        public bool IsEarthWorkDefine
        {
            set
            {
                if (_IsEarthWorkDefine != value)
                {
                    _IsEarthWorkDefine = value;
                    RaisePropertyChanged(() => IsEarthWorkDefine);
                }
            }

            get
            {
                return _IsEarthWorkDefine;
            }
        }

        private IList<ProjectFeatureItem> _projectFeatureItems;
        public IList<ProjectFeatureItem> ProjectFeatureItems
        {
            get { return _projectFeatureItems; }
        }

        private ProjectFeatureItem _selectedItem;
        public ProjectFeatureItem SelectedItem
        {
            set
            {
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    RaisePropertyChanged(() => SelectedItem);
                }
            }
            get
            {
                return _selectedItem;
            }
        }

        private string _tip;

        public string Tip
        {
            get
            {
                return _tip;
            }
        }

        /// <summary>
        /// Reads the feature items anew: one row per project information item marked as a feature
        /// (in its sort order) with the current project's value; an edited value is kept as a
        /// modification of that item.
        /// </summary>
        public void InitData()
        {
            if (ProjInfoManager != null)
            {
                UpDateTreeProperty();
            }
            else
            {
                var temp = _projectFeatureItems;
                _projectFeatureItems = null;
                _projectFeatureItems = temp;
            }
        }

        /// <summary>
        /// One row per feature item with the project's value.
        /// </summary>
        private void UpDateTreeProperty()
        {
            var model = RMDataManage == null ? null : RMDataManage.ActiveRevitModel;
            var items = new List<ProjectFeatureItem>();
            if (ProjInfoManager.ProjAttrDict != null)
            {
                foreach (var info in ProjInfoManager.ProjAttrDict.Values.Where(i => i.IsPrjCharacter).OrderBy(i => i.SortNum))
                {
                    var item = new ProjectFeatureItem(info)
                    {
                        ProjInfoCode = info.Code,
                        PropertyName = info.Name,
                        Unit = info.Unit,
                        DataType = info.DataType,
                        PropertyList = info.PickList,
                        IsRequired = info.IsRequired,
                        SortNum = info.SortNum,
                        ProValue = model != null && model.ProjInfoMgr != null ? model.ProjInfoMgr.GetProjectInfoText(info.Code) : info.DefVal
                    };
                    item.PropertyChanged += (sender, e) =>
                    {
                        if (e.PropertyName == "ProValue")
                        {
                            var changed = (ProjectFeatureItem)sender;
                            ModifiedProjectInfoManager.AddModifiedItem(changed.ProjInfoCode, changed.ProValue);
                        }
                    };
                    items.Add(item);
                }
            }
            _projectFeatureItems = items;
            RaisePropertyChanged(() => ProjectFeatureItems);
        }

        /// <summary>
        /// Writes the edited values into the current project's information.
        /// </summary>
        public void UpdateToProject()
        {
            if (ProjInfoManager != null)
            {
                ModifiedProjectInfoManager.Save();
            }
        }

        /// <summary>
        /// Whether every required feature item has a value.
        /// </summary>
        public bool IsCheckedAllItems()
        {
            return _projectFeatureItems == null || _projectFeatureItems.Where(i => i.IsRequired).All(i => !string.IsNullOrEmpty(i.ProValue));
        }

        public void OnClosingWindow()
        {
        }

        private string ConstructionCalcMethod(ProjectFeatureType projectFeatureItemType)
        {
            var result = "ProjectFeatureItemType\r\n";
            result += "    ViewDescription(\"施工方案计算\")\r\n";
            result += "    ViewModelDescription(\"施工方案计算\")";

            return result;
        }
    }
}
