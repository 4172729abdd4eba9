/*
 * Supplies the C1FlexGrid editor for columns typed as ProjectFeatureType: a small button whose
 * background image shows a checked or unchecked state. Data rows take that state from the enum
 * value in the row's first column. Other rows take it from the shared view model in
 * ProjectFeature.ProjectFeature.ViewModelSource. Building such a button can also change that
 * model: it clears IsProjectOverView, restores the selected item's children from the project info
 * and collapses the root. Clicking any of these buttons sets IsProjectOverView back to true.
 */
using System;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalDefined;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ProjectFeature;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ProjectFeature.Models;
using C1.WPF.FlexGrid;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalDefined.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.Service
{
    public class ProjectFeatureFactory : CellFactory
    {
        #region Overrides of CellFactory

        /// <summary>
        /// The grid calls this for each cell editor; columns of any other data type fall through to
        /// the base factory.
        /// </summary>
        public override void CreateCellContentEditor(C1FlexGrid flex, Border bdr, CellRange rng)
        {
            if (flex.Columns[rng.Column].DataType == typeof(ProjectFeatureType))
            {
                Button btn = new Button();
                // A non-null DataItem marks a bound data row; the else branch handles rows without
                // one.
                if(flex.Rows[rng.Row].DataItem != null) // data row
                {
                    // The state is read from column 0 of the row, not from rng.Column, so the
                    // first column must hold the ProjectFeatureType.
                    ProjectFeatureType type = (ProjectFeatureType)flex[rng.Row, 0];
                    switch (type)
                    {
                        // Every *Checked value maps to the same checked image, which is loaded
                        // through a relative component URI.
                        case ProjectFeatureType.ConstructionCalcChecked:
                        case ProjectFeatureType.CreateAreaChecked:
                        case ProjectFeatureType.StratumDetailsChecked:
                        case ProjectFeatureType.GeneralMapChecked:
                        case ProjectFeatureType.CivilSpecialtiesChecked:
                        case ProjectFeatureType.QuantitiesChecked:
                        case ProjectFeatureType.EdgeDetailsChecked:
                        case ProjectFeatureType.LabourCostChecked:
                        case ProjectFeatureType.StyleSetChecked:
                        case ProjectFeatureType.ConstructionMethodChecked:
                        case ProjectFeatureType.EarthWorkCalcChecked:
                        case ProjectFeatureType.ConstructionSchemeChecked:
                        case ProjectFeatureType.ConstructionGroupsChecked:
                            btn.Background = new ImageBrush(new BitmapImage(new Uri("/BriraLin.RAC.UserInterface;component/Images/checker_check.png", UriKind.Relative)));
                            break;
                        // NonCount draws the same unchecked image as the *UnChecked values.
                        case ProjectFeatureType.NonCount:
                        case ProjectFeatureType.ConstructionCalcUnChecked:
                        case ProjectFeatureType.CreateAreaUnChecked:
                        case ProjectFeatureType.StratumDetailsUnChecked:
                        case ProjectFeatureType.GeneralMapUnChecked:
                        case ProjectFeatureType.CivilSpecialtiesUnChecked:
                        case ProjectFeatureType.QuantitiesUnChecked:
                        case ProjectFeatureType.EdgeDetailsUnChecked:
                        case ProjectFeatureType.LabourCostUnChecked:
                        case ProjectFeatureType.StyleSetUnChecked:
                        case ProjectFeatureType.ConstructionMethodUnChecked:
                        case ProjectFeatureType.EarthWorkCalcUnChecked:
                        case ProjectFeatureType.ConstructionSchemeUnChecked:
                        case ProjectFeatureType.ConstructionGroupsUnChecked:
                            btn.Background = new ImageBrush(new BitmapImage(new Uri("/BriraLin.RAC.UserInterface;component/Images/checker_uncheck.png", UriKind.Relative)));
                            break;
                        // Enum values not listed here leave the button with no background brush.
                        default:
                            break;
                    }
                }
                else
                {
                    // Without a shared view model the button shows unchecked; see the final else.
                    if (ProjectFeature.ProjectFeature.ViewModelSource != null)
                    {
                        var viewmodel = ProjectFeature.ProjectFeature.ViewModelSource;
                        // In calculation-define mode the state needs project info. If the manager
                        // or its ProjectInfo is missing, no branch sets a brush and the button has
                        // no background.
                        if (viewmodel.IsCalculateDefine)
                        {
                            if (viewmodel.ProjInfoManager != null && viewmodel.ProjInfoManager.ProjectInfo != null )
                            {
                                // IsCheckedAllItems may itself mark parent nodes checked before
                                // this test is decided.
                                if (!viewmodel.IsCheckedAllItems())
                                {
                                    btn.Background = new ImageBrush(new BitmapImage(new Uri("/BriraLin.RAC.UserInterface;component/Images/checker_uncheck.png", UriKind.Relative)));
                                    // Failing the check throws away the user's unsaved ticks: the
                                    // selected item's children are reset to the saved feature
                                    // types and the root is collapsed. SelectedItem must be set
                                    // for this loop.
                                    ProjectFeature.ProjectFeature.ViewModelSource.IsProjectOverView = false;

                                    #region 恢复

                                    //使用ProjInfoManager中项设置子项勾选状态
                                    foreach (var pfs in viewmodel.SelectedItem.ChildNode)
                                    {
                                        // A child is checked exactly when the project's saved list
                                        // contains its type.
                                        pfs.IsChecked = viewmodel.ProjInfoManager.ProjectInfo.ProjectFeatureTypesList.Contains(pfs.ProjectFeatureType);
                                    }
                                    #endregion

                                    if (viewmodel.ProjectFeatureItems.Count > 0)
                                    {
                                        // Only the root is collapsed; ProjectFeatureItems[0] is
                                        // the root built by the view model constructor.
                                        viewmodel.ProjectFeatureItems[0].IsExpanded = false;
                                    }
                                }
                                else
                                {
                                    btn.Background = new ImageBrush(new BitmapImage(new Uri("/BriraLin.RAC.UserInterface;component/Images/checker_check.png", UriKind.Relative)));
                                }
                            }
                        }
                        else // 设置项目范围
                        {
                            // Range-setting mode works from the tree alone; project info is
                            // consulted only when restoring children, and only if it is present.
                            if (viewmodel.ProjectFeatureItems.Count > 0)
                            {
                                // A root with children is judged by IsCheckedAllItems, the same
                                // way as in the branch above.
                                if (viewmodel.ProjectFeatureItems[0].ChildNode != null && viewmodel.ProjectFeatureItems[0].ChildNode.Count > 0)
                                {
                                    
                                    if (!viewmodel.IsCheckedAllItems())
                                    {
                                        btn.Background = new ImageBrush(new BitmapImage(new Uri("/BriraLin.RAC.UserInterface;component/Images/checker_uncheck.png", UriKind.Relative)));
                                        ProjectFeature.ProjectFeature.ViewModelSource.IsProjectOverView = false;
                                        
                                        #region 恢复

                                        //使用ProjInfoManager中项设置子项勾选状态
                                        if (viewmodel.ProjInfoManager != null && viewmodel.ProjInfoManager.ProjectInfo != null)
                                        {
                                            foreach (var pfs in viewmodel.SelectedItem.ChildNode)
                                            {
                                                pfs.IsChecked = viewmodel.ProjInfoManager.ProjectInfo.ProjectFeatureTypesList.Contains(pfs.ProjectFeatureType);
                                            }
                                        }
                                        #endregion

                                        if (viewmodel.ProjectFeatureItems.Count > 0)
                                        {
                                            viewmodel.ProjectFeatureItems[0].IsExpanded = false;
                                        }
                                    }
                                    else
                                    {
                                        btn.Background = new ImageBrush(new BitmapImage(new Uri("/BriraLin.RAC.UserInterface;component/Images/checker_check.png", UriKind.Relative)));
                                    }
                                }
                                else
                                {
                                    // A childless root shows its own state; a null IsChecked
                                    // counts as unchecked.
                                    if (viewmodel.ProjectFeatureItems[0].IsChecked == true)
                                    {
                                        btn.Background = new ImageBrush(new BitmapImage(new Uri("/BriraLin.RAC.UserInterface;component/Images/checker_check.png", UriKind.Relative)));
                                    }
                                    else
                                    {
                                        btn.Background = new ImageBrush(new BitmapImage(new Uri("/BriraLin.RAC.UserInterface;component/Images/checker_uncheck.png", UriKind.Relative)));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        btn.Background = new ImageBrush(new BitmapImage(new Uri("/BriraLin.RAC.UserInterface;component/Images/checker_uncheck.png", UriKind.Relative)));
                    }
                }

                // Every button gets this fixed size, whichever branch chose its image.
                btn.Width = 50;
                btn.Height = 25;
                // Buttons left without a brush (the default case, or missing project info) skip
                // the opacity change.
                if (btn.Background != null)
                    btn.Background.Opacity = 50; 
                // Each created button gets its own handler, so every editor sets IsProjectOverView
                // when clicked.
                btn.Click += ButtonClickEvent;
                // The tooltip comes from the view model's Tip; it is null, so no tooltip shows,
                // when there is no view model.
                btn.ToolTip = ProjectFeature.ProjectFeature.ViewModelSource != null ? ProjectFeature.ProjectFeature.ViewModelSource.Tip : null;
                // The button replaces whatever the border held and becomes the cell's editor
                // content.
                bdr.Child = btn;
            }
            else
            {
                base.CreateCellContentEditor(flex, bdr, rng);
            }
        }

        /// <summary>
        /// Reverses the IsProjectOverView = false that building the editor may set; it reads the
        /// static view model directly.
        /// </summary>
        public void ButtonClickEvent(object sender,RoutedEventArgs e)
        {
            BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ProjectFeature.ProjectFeature.ViewModelSource.IsProjectOverView = true;
        }
        #endregion
    }
}
