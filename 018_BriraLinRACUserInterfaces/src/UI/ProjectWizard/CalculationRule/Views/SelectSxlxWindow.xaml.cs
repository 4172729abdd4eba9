/*
 * Registers two handlers on the shared SelectSxlxCommand when the class is first used, under the
 * keys "IsEnabled" and "IsFocused", and both are always allowed. The "IsEnabled" handler shows a
 * modal dialog built from the Type passed in and, on success, inserts the formula held by the
 * shared SelectSxlxViewModel into the rule data service. The "IsFocused" handler only brings an
 * open dialog titled "转化公式" to the front. Both handlers share the static openedView.
 */
using BriraLin.RAC.UserInterfaces.Common;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Resources.ContextMenu;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;
using BriraLin.RAC.UserInterfaces.Resources.Help;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Views
{
    /// <summary>
    /// SelectSxlxWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SelectSxlxWindow : BimWindowBase
    {
        [Import]
        public SelectSxlxViewModel ViewModel { get; set; }

        /// <summary>
        /// The dialog the "IsEnabled" path last showed; while it is open, both paths bring it to the front.
        /// </summary>
        private static IView openedView;

        static SelectSxlxWindow()
        {
            ExpressionWizardHelper.Instance.RuleDataService.SelectSxlxCommand.RegisterCommand(new DelegateCommand<object>(new Action<object>(delegate(object obj) 
            {
                if(obj is Type)
                {
                    // A dialog still open is taken again; otherwise one is built fresh from the Type
                    // passed as the parameter. A parameter that is not a Type does nothing.
                    IView view = openedView != null && openedView.IsOpened ? openedView : Activator.CreateInstance((Type)obj) as IView;
                    // A newly built view is not open yet, so it is shown. A view that is still
                    // open falls through to the bring-to-front branch.
                    if (view is Window && !view.IsOpened)
                    {
                        openedView = view;
                        // Resets the cancel flag before the dialog opens, so an earlier cancel
                        // does not carry over.
                        ExpressionWizardHelper.Instance.SelectSxlxViewModel.IsCancelled = false;
                        // Inserts only when ShowDialog returns true and IsSuccessful is exactly
                        // true. A null or false IsSuccessful inserts nothing.
                        if ((view as Window).ShowDialog() == true && view.IsSuccessful.HasValue && view.IsSuccessful.Value)
                            ExpressionWizardHelper.Instance.RuleDataService.InsertSxlxCode(ExpressionWizardHelper.Instance.SelectSxlxViewModel.FormulaViewModel.Formual);
                    }
                    else if (view is Window && view.IsOpened
                        && view.Title == "转化公式")
                    {
                        (view as Window).Activate();
                        // Restores a minimized dialog so that the window brought to the front can
                        // be seen.
                        if (view.WindowState == WindowState.Minimized)
                            view.WindowState = WindowState.Normal;
                    }
                }
            }), delegate() { return true; }, "IsEnabled"));
            ExpressionWizardHelper.Instance.RuleDataService.SelectSxlxCommand.RegisterCommand(new DelegateCommand<object>(new Action<object>(delegate(object obj)
            {
                if (obj is Type)
                {
                    // Unlike the "IsEnabled" path, this one never creates a view, so nothing
                    // happens unless a dialog is already open.
                    IView view = openedView;
                    // Only an open dialog with exactly this title is raised; any other open view
                    // is left alone.
                    if (view is Window && view.IsOpened
                        && view.Title == "转化公式")
                    {
                        (view as Window).Activate();
                        if (view.WindowState == WindowState.Minimized)
                            view.WindowState = WindowState.Normal;
                    }
                }
            }), delegate() { return true; }, "IsFocused"));
        }
    }
}
