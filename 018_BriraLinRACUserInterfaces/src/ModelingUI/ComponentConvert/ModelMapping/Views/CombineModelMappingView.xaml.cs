/*
 * Keeps the grid's ModelCollection in step with the row checkboxes. Checking a row adds entries
 * for the children of that row's modeling view model. Unchecking a row removes it and, for rows
 * that are not basic component models, every entry whose Parent is the matching category. MEF
 * creates a new window per request and injects the view model through an Import property, and the
 * handler reads and writes that view model's collection directly. Two entries count as duplicates
 * when both Name and ModelingViewModel match, and the handler skips or updates an entry rather
 * than adding a duplicate.
 */
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.UserContorls;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels;
using C1.WPF.FlexGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using ACS = Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.DB.Component.Types;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.ModelingUI.Common;
using Autodesk.Revit.DB.Structure;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using System.Windows;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.XmlDatas.DefaultConfigDatas;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Views
{
    /// <summary>
    /// CombineModelMappingView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CombineModelMappingView : BimWindowBase
    {
        /// <summary>
        /// MEF sets this after construction; the checkbox handler reads ModelCollection,
        /// ContainerService, TargetBuildInCategory and FilterComponentId from it, so composition
        /// must finish before the grid raises events.
        /// </summary>
        [Import]
        public CombineModelMappingViewModel CombineModelMappingViewModel
        {
            set;
            get;
        }

        public CombineModelMappingView()
        {
            InitializeComponent();
        }

        private void cellCheck_CheckedChanged(object sender, C1.WPF.FlexGrid.CellRangeEventArgs e)
        {
            // Rows whose data item is not a CombineSplitModelViewModel give null here and are
            // ignored further down.
            var Model = (sender as C1.WPF.FlexGrid.C1FlexGrid).Rows[e.Row].DataItem as CombineSplitModelViewModel;

            // Checkbox changes are acted on only while the grid is editable.
            if (!this.MainFlexGrid.IsReadOnly)
            {
                if (Model != null)
                {
                    // A checked row expands into entries for its children; an unchecked row takes
                    // the else branch, which removes entries.
                    if ((bool)Model.Selected == true)
                    {
                        if (Model.ModelingViewModel.Children != null)
                        {
                            foreach (var item in Model.ModelingViewModel.Children)
                            {
                                // Category children expand into their basic component models and
                                // their own children; construct children are handled in the
                                // else-if below.
                                if (item is ModelingCategoryViewModel)
                                {
                                    // The loop uses an index because entries are appended during
                                    // it; Count is read again on each pass, so appended entries
                                    // are visited too, and every branch advances i exactly once.
                                    int i = 0;
                                    while (i < CombineModelMappingViewModel.ModelCollection.Count)
                                    {
                                        var childrenmodel = CombineModelMappingViewModel.ModelCollection.ElementAt(i);
                                        if (childrenmodel.IsBasicComponentInfoDbModel == true)
                                        {
                                            var model = new CombineSplitModelViewModel(CombineModelMappingViewModel.ContainerService, (item as BasicComponentInfoDbModelViewModel).Parent, (childrenmodel as BasicComponentInfoDbModelViewModel), false);
                                            // The entry is added only when no entry with the same
                                            // Name and ModelingViewModel exists yet.
                                            if (CombineModelMappingViewModel.ModelCollection.Where(t => t.Name == model.Name && t.ModelingViewModel == model.ModelingViewModel).FirstOrDefault() == null)
                                            {
                                                CombineModelMappingViewModel.ModelCollection.Add(model);
                                                i++;
                                            }
                                            else
                                            {
                                                i++;
                                            }
                                        }
                                        else
                                        {
                                            i++;
                                        }
                                    }
                                    // Null or empty child lists are skipped.
                                    if (item.Children != null && item.Children.Count != 0)
                                    {
                                        // The loop walks a copy of the child list.
                                        foreach (var itemchild in item.Children.ToList())
                                        {
                                            // Each child builds an entry from its ModelID when
                                            // ModelName is null and from its ModelName otherwise;
                                            // only the ModelID entries are added purely by the
                                            // duplicate check.
                                            if (itemchild.ModelName == null)
                                            {
                                                var children = new CombineSplitModelViewModel(CombineModelMappingViewModel.ContainerService, item, itemchild.ModelID, false);
                                                if (CombineModelMappingViewModel.ModelCollection.Where(t => t.Name == children.Name && t.ModelingViewModel == children.ModelingViewModel).FirstOrDefault() == null)
                                                    CombineModelMappingViewModel.ModelCollection.Add(children);
                                            }
                                            else
                                            {
                                                var children = new CombineSplitModelViewModel(CombineModelMappingViewModel.ContainerService, item, itemchild.ModelName, false);
                                                // When an entry with this Name and ModelingViewModel
                                                // already exists, it is reselected and refreshed
                                                // instead of added again. For example, re-checking a
                                                // category whose entry is already listed sets
                                                // Selected back to true on that entry.
                                                if (CombineModelMappingViewModel.ModelCollection.Where(t => t.Name == children.Name && t.ModelingViewModel == children.ModelingViewModel).FirstOrDefault() != null)
                                                    foreach (var _childitem in CombineModelMappingViewModel.ModelCollection)
                                                    {
                                                        if (_childitem.Name == children.Name && _childitem.ModelingViewModel == children.ModelingViewModel)
                                                        {
                                                            // The construct code and name come from the first
                                                            // child whose first bound category equals the target
                                                            // category, and they are copied only when that child
                                                            // is a construct view model.
                                                            var modeling = item.Children.FirstOrDefault(t => t.BoundCategoryIds[0] == CombineModelMappingViewModel.TargetBuildInCategory);
                                                            if (modeling != null && modeling is ModelingConstructViewModel)
                                                            {
                                                                var constructviewmodel = (ModelingConstructViewModel)modeling;
                                                                _childitem.Code = constructviewmodel.Code;
                                                                _childitem.ConstructName = constructviewmodel.Name;
                                                            }
                                                            _childitem.Selected = true;
                                                        }
                                                    }
                                                else
                                                CombineModelMappingViewModel.ModelCollection.Add(children);
                                            }
                                        }
                                    }
                                }
                                else if (item is ModelingConstructViewModel)
                                {
                                    // A construct child is mapped to a component id through its
                                    // ConstructTypeId, and the entry is built under the checked
                                    // row's own modeling view model.
                                    var componentid = CombineModelMappingViewModel.FilterComponentId((item as ModelingConstructViewModel).ConstructTypeId);
                                    var children = new CombineSplitModelViewModel(CombineModelMappingViewModel.ContainerService, Model.ModelingViewModel, componentid);
                                    if (CombineModelMappingViewModel.ModelCollection.Where(t => t.Name == children.Name && t.ModelingViewModel == children.ModelingViewModel).FirstOrDefault() == null)
                                        CombineModelMappingViewModel.ModelCollection.Add(children);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Removing a non-basic row also removes the entries whose Parent is the
                        // category with ModelID equal to this row's ModelName.
                        if (Model.IsBasicComponentInfoDbModel == false)
                        {
                            var category = Model.ModelingViewModel.Children.Where(t => t is ModelingCategoryViewModel && (t as ModelingCategoryViewModel).ModelID == Model.ModelName).FirstOrDefault();
                            // The matches are collected into a list before removal, so the
                            // collection is not modified while the query enumerates it.
                            var childrencategory = CombineModelMappingViewModel.ModelCollection.Where(t => (t is CombineSplitModelViewModel && (t as CombineSplitModelViewModel).Parent == category)).ToList();
                            if (childrencategory != null || childrencategory.Count() > 0)
                            {
                                CombineModelMappingViewModel.ModelCollection.LoadingInvoker(() =>
                                {
                                    foreach (var itemmodeling in childrencategory)
                                    {
                                        CombineModelMappingViewModel.ModelCollection.Remove(itemmodeling);
                                    }
                                });
                            }
                        }
                        // The unchecked row itself is removed after its category's children.
                        CombineModelMappingViewModel.ModelCollection.Remove(Model);
                    }
                }
            }
        }
        private void Combox_CurrentSelectedChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
        }
    }
}
