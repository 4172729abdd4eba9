/*
 * Shows the quantities of one component type, taken from the expression data service, as the
 * window's data context. Each row gets an import command that copies the row's formula into the
 * formula editor it is given. A row's 公式来源 button hands that row to the caller's action, then
 * redraws the list.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.DataService;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;
using Microsoft.Practices.Prism.Commands;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.Views
{
    /// <summary>
    /// 构件工程量: the quantities of a component type, each with its formula; a row's 公式来源 button
    /// hands the row to the caller's action (which edits its formula). Each row's import command puts
    /// its formula into a formula editor.
    /// </summary>
    public partial class MethodCommonSettingsWindow : BimWindowBase
    {
        private readonly Action<PropertyData> formulaSourceAction;

        public MethodCommonSettingsWindow(ComponentType componentType, Action<PropertyData> formulaSourceAction, string componentName)
        {
            InitializeComponent();
            this.formulaSourceAction = formulaSourceAction;
            var dataService = MefContainer.Container.GetExportedValue<IExpressionDataService>();
            IList<PropertyData> quantities = dataService.GetCombineDatas(componentType, componentName, true);
            foreach (var quantity in quantities)
            {
                var row = quantity;
                // The lambda captures the row and reads its Value only when the command runs, so a
                // formula changed through the 公式来源 action is what gets imported; a null editor is
                // ignored.
                row.ImportExpressionCommand = new DelegateCommand<ExpressionViewModel>(editor =>
                {
                    if (editor != null) editor.Formual = row.Value;
                });
            }
            DataContext = quantities;
        }

        private void FormulaSource_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's DataContext is the row it sits in; anything that is not a
            // PropertyData is skipped.
            var row = ((FrameworkElement)sender).DataContext as PropertyData;
            if (row != null && formulaSourceAction != null)
            {
                formulaSourceAction(row);
                // Redraws the rows so that changes the action made to the row show.
                PropertyList.Items.Refresh();
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
