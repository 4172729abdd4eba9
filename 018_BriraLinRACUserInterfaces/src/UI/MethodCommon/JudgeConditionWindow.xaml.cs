/*
 * Shows a window whose data context is the imported JudgeConditionViewModel. Mouse-up or key-down
 * on the main grid asks the view model's condition operation to recheck multiple judge conditions.
 * Any exception from that call is caught and ignored.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon
{
    /// <summary>
    /// JudgeConditionWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class JudgeConditionWindow : BimWindowBase
    {
        [Import]
        public JudgeConditionViewModel ViewModel
        {
            // The as cast returns null instead of throwing when DataContext holds another type.
            get { return DataContext as JudgeConditionViewModel; }
            set { DataContext = value; }
        }

        public JudgeConditionWindow()
        {
            InitializeComponent();
        }



        private void MainGird_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A null ViewModel or JudgeConditionOperation would throw here and is caught below.
            try
            {
                ViewModel.JudgeConditionOperation.MultipleJudgeConditionsWhetherChecked();
            }
            catch (Exception ex)
            {
                
            }
        }



        private void MainGird_KeyDown(object sender, KeyEventArgs e)
        {
            // Runs the same check as mouse-up, so changes made from the keyboard are covered too.
            try
            {
                ViewModel.JudgeConditionOperation.MultipleJudgeConditionsWhetherChecked();
            }
            catch (Exception ex)
            { 

            }
        }

        private void DataGridCondition_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
        }

        private void DataGridCondition_MouseWheel(object sender, MouseWheelEventArgs e)
        {
        }

        private void ScrollCondition_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
        }

        private void ScrollCondition_MouseWheel(object sender, MouseWheelEventArgs e)
        {
        }

    }
}
