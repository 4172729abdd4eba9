/*
 * Hosts the method picker dialog, whose DataContext is the imported AddInsMethodsViewModel. Tree
 * selections are forwarded to the view model's command, and confirming saves the picked method set
 * onto the instances.
 */
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodsForInstances.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.UserControls;
using Microsoft.Practices.Prism.Events;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsForInstances
{
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class AddInsMethodsWindow : BimWindowBase
    {
        [Import]
        public AddInsMethodsViewModel AddInsMethodsViewModel
        {
            get
            {
                return base.DataContext as AddInsMethodsViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }

        public AddInsMethodsWindow()
        {
            // InitializeComponent must run first so that treeView exists before its event is
            // hooked. The handler reads the view model only when the event fires, after the
            // [Import] has been set.
            this.InitializeComponent();
            // The node picked in the tree is the method the instances are given.
            this.treeView.SelectedItemChanged += (sender, e) =>
                this.AddInsMethodsViewModel.SelectedTreeNodeChangedCommand.Execute(e.NewValue as SelectableTreeNode);
        }

        /// <summary>
        /// The picked method becomes the instances' method; without one picked nothing changes.
        /// </summary>
        private void OnConfirm(object sender, RoutedEventArgs e)
        {
            if (this.AddInsMethodsViewModel.MethodViewModel != null)
            {
                this.AddInsMethodsViewModel.Save();
            }
            // The dialog closes with a true result whether or not Save ran.
            this.DialogResult = true;
        }

        private void OnSelectEvent()
        {
            // Asks bound controls to re-query whether the selection command can run.
            this.AddInsMethodsViewModel.SelectedTreeNodeChangedCommand.RaiseCanExecuteChanged();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            var methodProcesser = this.AddInsMethodsViewModel.MethodViewModel;
            // Only OnMethodSelected assigns the processor, and always as a DefaultMethodViewModel,
            // so this holds exactly when a method set was picked. In that case the method control
            // is switched to EditModel before closing.
            if (methodProcesser is DefaultMethodViewModel)
            {
                this.methodControl.ChangeMode(ModeDefine.EditModel);
            }

            base.OnClosing(e);
        }
    }
}
