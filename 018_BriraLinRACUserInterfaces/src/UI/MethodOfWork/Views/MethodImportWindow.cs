/*
 * Code-behind for the import window, which shows two FlexGrid lists, qdMethodGrid and
 * deMethodGrid, whose layout and handlers depend on a mode. After MEF composition the caller runs
 * UiInitialize, which records the mode in the static MethodDefineModel.mode, positions the window
 * and runs one mode-specific setup that wires grid and view-model events. Window_ContentRendered
 * later reads that same static mode to adjust the grids for measure types. Because the mode is
 * static, a later UiInitialize call on another instance changes what this window's handlers see.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Revit.UI;
using C1.WPF.FlexGrid;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.MethodOperation;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;
namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Views
{
    /// <summary>
    /// MethodImportWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class MethodImportWindow : BimWindowBase
    {
        [Import]
        public MethodImportViewModel ViewModel { get; set; }

        public MethodImportWindow()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Uses ViewModel in measure and plugin modes, so it must run after MEF has set the import;
        /// the mode is stored before anything reads it.
        /// </summary>
        public void UiInitialize(ModeDefine mode)
        {
            this.Title = StringTable.MethodImportWindowStr;
            MethodDefineModel.mode = mode;
            if (mode == ModeDefine.plugin)
            {
                this.Top = SystemParameters.FullPrimaryScreenHeight / 12;
                // Plugin mode docks the window at the left edge, a twelfth of the screen height
                // down.
                this.Left = 0;
            }
            else
            {
                this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            switch (mode)
            {
                case ModeDefine.file:
                    InitializeFileMode();
                    // File mode loads the current view and model data through UIHelper after the
                    // grids are set up.
                    UIHelper.GetCurrentView();
                    UIHelper._GetModelData();
                    break;
                case ModeDefine.pipe:
                case ModeDefine.cable:
                case ModeDefine.aperture:
                    InitializeMeasureTypeMode();
                    // Each QdProperty change makes deMethodGrid visible again if anything has
                    // hidden it.
                    ViewModel.QdProperty.PropertyChanged += delegate
                    {
                        if (deMethodGrid.Visibility != Visibility.Visible)
                        {
                            deMethodGrid.Visibility = Visibility.Visible;
                        }
                    };
                    break;
                case ModeDefine.plugin:
                    InitializePluginMode();
                    break;
            }
        }
        #region 管理单体和计量管道

        private void InitializeFileMode()
        {
            qdMethodGrid.Visibility = Visibility.Visible;
            deMethodGrid.Visibility = Visibility.Visible;
            this.Height = 550;
            this.Width = 760;
            this.MinHeight = 550;
            this.MinWidth = 720;

            
                // Both handlers clear the top and bottom borders of every row, then give the
                // selected row a 1-unit bottom border, so at most one row is underlined.
                qdMethodGrid.SelectionChanged += delegate
                {
                    foreach (Row row in qdMethodGrid.Rows)
                    {
                        row.TopBorderThickness = new Thickness(0);
                        row.BottomBorderThickness = new Thickness(0);
                    }
                    // SelectedRow is null when the selection is cleared, and no row is marked then.
                    if (qdMethodGrid.SelectedRow != null)
                        qdMethodGrid.SelectedRow.BottomBorderThickness = new Thickness(0, 0, 0, 1);
                };
                deMethodGrid.SelectionChanged += delegate
                {
                    foreach (Row row in deMethodGrid.Rows)
                    {
                        row.TopBorderThickness = new Thickness(0);
                        row.BottomBorderThickness = new Thickness(0);
                    }
                    if (deMethodGrid.SelectedRow != null)
                        deMethodGrid.SelectedRow.BottomBorderThickness = new Thickness(0, 0, 0, 1);
                };

        }

        #endregion

        #region 计量类型
        private void InitializeMeasureTypeMode()
        {
            this.Height = 480;
            this.Width = 400;
            this.MinHeight = 480;
            this.MinWidth = 400;

            
            // Height 160 holds only until Window_ContentRendered resizes this grid to 380 by 380.
            this.deMethodGrid.Height = 160;
            this.deMethodGrid.Visibility = Visibility.Visible;
            deMethodGrid.SelectionChanged += delegate
            {
                // The selection is widened to columns 0 and 1 of the selected row, e.g. a click on
                // row 3 selects cells (3,0) through (3,1), before the underline is redrawn.
                if (deMethodGrid.SelectedRow != null)
                    deMethodGrid.Select(new CellRange(deMethodGrid.SelectedRow.Index, 0, deMethodGrid.SelectedRow.Index, 1));
                foreach (Row row in deMethodGrid.Rows)
                {
                    row.TopBorderThickness = new Thickness(0);
                    row.BottomBorderThickness = new Thickness(0);
                }
                if (deMethodGrid.SelectedRow != null)
                    deMethodGrid.SelectedRow.BottomBorderThickness = new Thickness(0, 0, 0, 1);
            };
        }
        #endregion

        #region 计量插件

        void InitializePluginMode()
        {
            // JudgeTreeData runs first, then the JointViewModel is fed the current view's object,
            // so the panel shows data before any event fires.
            ViewModel.JudgeTreeData();
            Row row;
            var qd = UIHelper.GetCurrentViewQDModelObject();
            var tree = UIHelper.GetCurrentViewTreeModelObject();
            JointViewModel.PropertyValueChanged(qd);
            this.Height = 450;
            this.Width = 900;
            this.MinHeight = 450;
            this.MinWidth = 700;
            UIHelper.Data.PropertyChanged += delegate
            {
                // The static mode is checked because another window may have switched it since
                // this handler was attached; only in plugin mode is the JointViewModel refreshed.
                if (MethodDefineModel.mode == ModeDefine.plugin)
                {
                    qd = UIHelper.GetCurrentViewQDModelObject();
                    tree = UIHelper.GetCurrentViewTreeModelObject();
                    JointViewModel.PropertyValueChanged(qd);
                }
            };
            qdMethodGrid.SelectionChanged += delegate
            {
                // A new selection in the left grid re-reads the current view's object and passes
                // it to JointViewModel before redrawing the row underline.
                qd = UIHelper.GetCurrentViewQDModelObject();
                tree = UIHelper.GetCurrentViewTreeModelObject();
                JointViewModel.PropertyValueChanged(qd);
                foreach (Row r in qdMethodGrid.Rows)
                {
                    r.TopBorderThickness = new Thickness(0);
                    r.BottomBorderThickness = new Thickness(0);
                }
                if (qdMethodGrid.SelectedRow != null)
                    qdMethodGrid.SelectedRow.BottomBorderThickness = new Thickness(0, 0, 0, 1);
            };
            deMethodGrid.SelectionChanged += delegate
            {
                foreach (Row r in deMethodGrid.Rows)
                {
                    r.TopBorderThickness = new Thickness(0);
                    r.BottomBorderThickness = new Thickness(0);
                }
                if (deMethodGrid.SelectedRow != null)
                    deMethodGrid.SelectedRow.BottomBorderThickness = new Thickness(0, 0, 0, 1);
            };
            ViewModel.PropertyChanged += delegate
            {
                // Any view-model property change re-binds the project-features panel; a null or
                // empty list leaves its previous DataContext in place.
                if (ViewModel.SelectedQdProjectFeatures != null && ViewModel.SelectedQdProjectFeatures.Any())
                {
                    // Only the first project-feature entry is shown.
                    projectFeatures.DataContext = ViewModel.SelectedQdProjectFeatures[0];
                }
            };
        }

        #endregion


        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // After first render, measure modes hide the left grid and give the right grid a 380
            // by 380 area; other modes keep their layout.
            if ((MethodDefineModel.mode == ModeDefine.cable)
                || (MethodDefineModel.mode == ModeDefine.pipe)
                || (MethodDefineModel.mode == ModeDefine.aperture))
            {
                qdMethodGrid.Visibility = Visibility.Collapsed;
                deMethodGrid.Width = 380;
                deMethodGrid.Height = 380;
            }
            // Every mode then sends the NotifyShowParameter message with false through the
            // MessageService singleton.
            MessageService.Instance.Send("NotifyShowParameter", false);
        }
    }
}
