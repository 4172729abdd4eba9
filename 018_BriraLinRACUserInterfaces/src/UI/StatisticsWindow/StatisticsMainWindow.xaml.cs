using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitStat;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.UserControls;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Utils;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces;


using BriraLin.RAC.UserInterfaces.Properties;
namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow
{
    /// <summary>
    /// StatisticsMainWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class StatisticsMainWindow : BimWindowBase
    {
        private IStatisticsMain statisticsMain;
        private bool status = false;

        public IStatisticsMain StatisticsMainViewModel => statisticsMain;

        /// <summary>
        /// The view model is created and set as DataContext before InitializeComponent, so XAML
        /// bindings resolve against it on first load. The tabs' controls are made over the view
        /// model after InitializeComponent (which sets the named fields to the XAML's own), and
        /// Binding puts them in the tabs.
        /// </summary>
        public StatisticsMainWindow()
        {

            this.Name = "StatisticsMainWindow";
            statisticsMain = new StatisticsMainViewModel(this);
            statisticsMain.MainWindow = this;
            DataContext = statisticsMain;
            // Binding must run after InitializeComponent, because tabControl exists only from then
            // on.
            InitializeComponent();
            QingDanControl = new QingDanControl(statisticsMain);
            DingeControl = new DingDeControl(statisticsMain);
            RealWorkControl = new RealWorkControl(statisticsMain);
            Binding();
        }



        /// <summary>
        /// 计算后统计量展示
        /// </summary>
        /// <param name="IsCalculated"></param>
        /// <param name="action"></param>
        public void StatisticsFilterWithoutCalculation(bool IsCalculated, Action action)
        {
            // The statistics of the project's calculated components, then the callback (a null
            // action does nothing); IsCalculated is not read.
            statisticsMain.StatisticsFilterWithoutCalculation(() => action?.Invoke());
        }

        private bool IsCalculation(ModelInstance modelInstance)
        {
            return true;
        }
        /// <summary>
        /// The statistics of the given instances as they are calculated, then the callback; the
        /// flag is not read here.
        /// </summary>
        public void StatisticsPartsWithoutCalculation(bool IsCalculated, List<ModelInstance> instances, Action action)
        {

            statisticsMain.StatisticsPartsWithoutCalculation(instances, () => action?.Invoke());
        }

        /// <summary>
        /// 工料机台帐界面计算过程模型选择框
        /// </summary>
        /// <param name="IsCalculated"></param>
        /// <param name="instances"></param>
        /// <param name="action"></param>
        public void StatisticsPartsWithCalculation(bool IsCalculated,
            List<ModelInstance> instances, Action action)
        {
            statisticsMain.StatisticsPartsWithCalculation(instances, () => action?.Invoke());
        }


        /// <summary>
        /// 工期计划主界面计算过程模型选择框
        /// </summary>
        /// <param name="IsCalculated"></param>
        /// <param name="instances"></param>
        /// <param name="action"></param>
        public void StatisticsTimePlanPartsWithCalculation(bool IsCalculated, 
            List<ModelInstance> instances, Action action)
        {
            statisticsMain.StatisticsTimePlanPartsWithCalculation(instances, () => action?.Invoke());
        }

        /// <summary>
        /// Calculates the project's components, then their statistics, then the callback. Neither
        /// flag changes what happens here.
        /// </summary>
        public void StatisticsFilterWithCalculation(bool IsCalculated, bool isRecalculate, Action action)
        {
            statisticsMain.StatisticsFilterWithCalculation(() => action?.Invoke());
        }

        public void ViewLastResult(Action action)
        {
            statisticsMain.ViewLastResult(() => action?.Invoke());
        }

        private void Binding()
        {
            statisticsMain.OglWindow = new OglWindow();
            // The tab order is fixed here: 0 is bill-of-quantities items, 1 is norm items and 2 is
            // actual work. OnKeyDown depends on index 0.
            tabControl.Items[0] = QingDanControl;
            tabControl.Items[1] = DingeControl;
            tabControl.Items[2] = RealWorkControl;

        }
        /// <summary>
        /// Call this once the Revit application is available. It sets status, which enables the F12
        /// message and the disconnect on closing, and then builds the statistic grids.
        /// </summary>
        public void UiAppInitialize(UIApplication app)
        {
            statisticsMain.UiAppInitialize(app);
            status = true;
            OnModulesLoaded();
        }
        /// <summary>
        /// 模块加载完成走步骤
        /// </summary>
        private void OnModulesLoaded()
        {
            // A grid is added only for statistic types with a positive count, except
            // RealEngDetailDivision, which always gets one even at zero. Calling this twice would
            // add duplicate grids.
            foreach (var item in QingDanControl.StatisticsInstance.StatDicList)
            {
                if (item.Value > 0 || item.Key== StatRevitInstanceType.RealEngDetailDivision)
                {
                    QingDanControl.StatisticAllGrid.Children.Add(new StatGridControl(QingDanControl.StatisticsInstance, item.Key));
                }
            }
            tabControl.SelectedIndex = tabControl.SelectedIndex;
        }
        /// <summary>
        /// F11 swaps which of the two bill-of-quantities grids is visible, so exactly one is shown
        /// at a time. It acts only on the first tab and never when ResourceAssemblyInfo.IsNet is
        /// true.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.F11 && !ResourceAssemblyInfo.IsNet)
            {
                if (tabControl.SelectedIndex == 0)
                {

                    if (QingDanControl.grid_View.Visibility == Visibility.Visible)
                    {
                        QingDanControl.grid_View.Visibility = Visibility.Collapsed;
                        QingDanControl.grid_mutual.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        QingDanControl.grid_View.Visibility = Visibility.Visible;
                        QingDanControl.grid_mutual.Visibility = Visibility.Collapsed;
                    }
                }
            }

            if (e.Key == Key.F12 && !ResourceAssemblyInfo.IsNet)
            {
                // The message appears only after UiAppInitialize has run.
                if (status)
                {
                    MessageBox.Show("离线开发版统计平台!");
                }

            }
            base.OnKeyDown(e);
        }
        /// <summary>
        /// Closing is always cancelled and the window only hidden, so the same instance can be
        /// shown again. After UiAppInitialize the view model lets go of the Revit application.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (true == status)
            {
                var rev = this.statisticsMain as UI.StatisticsWindow.StatisticsMainViewModel;
                if (rev is null) throw new ArgumentNullException(nameof(rev));

                // The OGL window is restored before the view model disconnects.
                OglWindow.RetrieveOglTop();
                rev.DisconnectyIt();
            }
            this.Hide();

            e.Cancel = true;//关闭事件
            base.OnClosing(e);
        }




    }

}
