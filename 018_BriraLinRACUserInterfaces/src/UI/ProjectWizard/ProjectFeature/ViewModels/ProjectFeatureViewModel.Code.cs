/*
 * Builds the checkbox tree of project feature pages for the wizard and keeps its check states in
 * step with the imported project info. The constructor adds one node per recognised
 * ProjectFeatureType, sorted by SortNum, then wraps them all under a single root, so index 0 is
 * always the root. MEF injects the managers after construction. InitData copies the project's
 * saved feature types into the root's children, and UpdateToProject writes the tree's result back.
 * The grid cell factory reads this shared instance to draw its summary button and to restore or
 * collapse the tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalDefined;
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
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ProjectFeatureViewModel : NotificationObject
    {
        /// <summary>
        /// The page's button in the wizard.
        /// </summary>
        public BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ViewModel.RadioButtonViewModel RadioButtonViewModel { get; set; }

        /// <summary>
        /// The tree the page shows: the project's features (工程特征) over the feature pages.
        /// </summary>
        public ProjectFeatureViewModel()
        {
            // The field must exist before the loop because AddProjectFeatureItem appends to it
            // directly, not to the list it is passed.
            _projectFeatureItems = new List<ProjectFeatureItem>();
            foreach (ProjectFeatureType type in Enum.GetValues(typeof(ProjectFeatureType)))
            {
                // Each enum value gets a fresh empty child list; values with no branch in
                // AddProjectFeatureItem add nothing but still trigger a re-sort.
                AddProjectFeatureItem(new List<ProjectFeatureItem>(), type);
            }
            // The flat, sorted list is replaced by a one-element list whose root (type Null,
            // SortNum 0) holds it as children; later code relies on [0] being this root.
            _projectFeatureItems = new List<ProjectFeatureItem> { new ProjectFeatureItem("工程特征", _projectFeatureItems, ProjectFeatureType.Null, 0) };
        }

        /// <summary>
        /// These imports are set after the constructor runs, so the constructor cannot use them;
        /// InitData and UpdateToProject check ProjInfoManager for null.
        /// </summary>
        [Import]
        public IProjInfoManager ProjInfoManager { get; set; }
        [Import]
        public IRevitModelManager RMDataManage { get; set; }
        [Import]
        private IModifiedProjectInfoManager ModifiedProjectInfoManager { get; set; }

        private bool _IsCalculateDefine;
        /// <summary>
        /// Picks which branch the grid factory takes when drawing a button for a non-data row: true
        /// needs project info, false inspects the tree directly. Like the other flags, it notifies
        /// only on an actual change.
        /// </summary>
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
        /// <summary>
        /// The factory sets this to false when not all items are checked, and its button click sets
        /// it to true.
        /// </summary>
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
        /// <summary>
        /// The factory resets this item's children from the project info, so it must be set before
        /// that path runs.
        /// </summary>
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
        /// Appends the labelled node for one feature type, then re-sorts the whole list by SortNum.
        /// For example, after ConstructionCal (0), GeneralMap (5) and LabourCost (1) are added, the
        /// list reads ConstructionCal, LabourCost, GeneralMap. An existing node of the same type in
        /// the passed list is removed first; SingleOrDefault throws if more than one matches.
        /// </summary>
        private void AddProjectFeatureItem(IList<ProjectFeatureItem> controllerCls, ProjectFeatureType type)
        {
            var tempControl = controllerCls.SingleOrDefault(x => x.ProjectFeatureType == type);
            if (tempControl != null)
            {
                controllerCls.Remove(tempControl);
            }

            if (type == ProjectFeatureType.ConstructionCal)
            {
                 _projectFeatureItems.Add(new ProjectFeatureItem("方案计算", controllerCls, type, 0));
            }
            else if (type == ProjectFeatureType.GeneralMap)
            {
                _projectFeatureItems.Add(new ProjectFeatureItem("总图填列", controllerCls, type, 5));
            }
            else if (type == ProjectFeatureType.CivilSpecialties)
            {
                _projectFeatureItems.Add(new ProjectFeatureItem("土建专业", controllerCls, type, 6));
            }
            else if (type == ProjectFeatureType.Quantities)
            {
                _projectFeatureItems.Add(new ProjectFeatureItem("工程量表", controllerCls, type, 7));
            }
            else if (type == ProjectFeatureType.GeoEdge)
            {
                _projectFeatureItems.Add(new ProjectFeatureItem("地质及边线", controllerCls, type, 4));
            }
            else if (type == ProjectFeatureType.LabourCost)
            {
                _projectFeatureItems.Add(new ProjectFeatureItem("工料费", controllerCls, type, 1));
            }
            else if (type == ProjectFeatureType.StyleSet)
            {
                _projectFeatureItems.Add(new ProjectFeatureItem("款式集", controllerCls, type, 2));
            }
            else if (type == ProjectFeatureType.EarthWorkCal)
            {
                _projectFeatureItems.Add(new ProjectFeatureItem("土方计算", controllerCls, type, 3));
            }

            //重新排序
            var defItem = new List<ProjectFeatureItem>();
            // Items are moved out to a copy and re-added in order, so the same list instance is
            // reordered in place; ToList lets the loop remove from the list it walks. OrderBy is
            // stable, so equal SortNums keep their insertion order.
            foreach (var pfi in _projectFeatureItems.ToList())
            {
                defItem.Add(pfi);
                _projectFeatureItems.Remove(pfi);
            }
            var lsitCopyProjectFeatureItems = defItem.OrderBy(pig => pig.SortNum).ToList();
            foreach (ProjectFeatureItem pfi in lsitCopyProjectFeatureItems)
            {
                _projectFeatureItems.Add(pfi);
            }
        }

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
        /// Only the root's direct children are touched: each one becomes checked exactly when the
        /// project's feature type list contains its type, so types that are no longer saved get
        /// cleared too.
        /// </summary>
        private void UpDateTreeProperty()
        {
            if (ProjInfoManager != null)
            {
                var rootTreeNode = _projectFeatureItems[0];
                foreach (ProjectFeatureItem pfi in rootTreeNode.ChildNode)
                {
                    if (ProjInfoManager.ProjectInfo.ProjectFeatureTypesList.Contains(pfi.ProjectFeatureType))
                    {
                        pfi.IsChecked = true;
                    }
                    else
                    {
                        pfi.IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the project's stored feature type list with what
        /// CalControllerHelper.FindFeatureItem returns for the tree, starting from an empty list.
        /// </summary>
        public void UpdateToProject()
        {
            if (ProjInfoManager != null)
            {
                ProjInfoManager.ProjectInfo.ProjectFeatureTypesList = CalControllerHelper.FindFeatureItem(_projectFeatureItems, new List<ProjectFeatureType>());
            }
        }

        /// <summary>
        /// When the root has children, the answer comes from the recursive check. A root with no
        /// children counts as all checked only when its nullable IsChecked is true.
        /// </summary>
        public bool IsCheckedAllItems()
        {
            if (_projectFeatureItems[0].ChildNode != null && _projectFeatureItems[0].ChildNode.Count > 0)
            {
                return IsCheckedAllSonNodes(_projectFeatureItems[0].ChildNode);
            }

            return _projectFeatureItems[0].IsChecked == true;
        }

        /// <summary>
        /// Only nodes that have children affect the result; leaves are skipped, so a list of leaves
        /// alone yields true. The loop does not stop at the first failure, and every parent whose
        /// subtree passes is marked checked as a side effect.
        /// </summary>
        private bool IsCheckedAllSonNodes(IList<ProjectFeatureItem> treeViewItems)
        {
            var isChecked = true;
            foreach (var sonItem in treeViewItems)
            {
                if (sonItem.ChildNode == null || !(sonItem.ChildNode.Count > 0)) continue;
                var isCheckedAllSonNodes = IsCheckedAllSonNodes(sonItem.ChildNode);
                if (!isCheckedAllSonNodes)
                {
                    isChecked = false;
                }
                else
                {
                    sonItem.IsChecked = true;
                }
            }
            return isChecked;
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
