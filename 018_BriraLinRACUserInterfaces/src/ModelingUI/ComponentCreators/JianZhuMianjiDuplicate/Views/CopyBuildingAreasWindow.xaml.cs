/*
 * Hosts the copy-building-areas dialog, a MEF export created anew for each request, whose imported
 * view model becomes its data context. The window closes itself when the view model raises a
 * DialogResult change. Its browse handler opens a storey-selection dialog over the project's
 * layers and hands the ticked ones to the view model's browse command.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.Modeling.Core;
using BriraLin.RAC.UserInterfaces.Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiDuplicate.ViewModels;
using BriraLin.RAC.Core.DB.Component;
using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiDuplicate.Views
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CopyBuildingAreasWindow : BimWindowBase
    {
        public CopyBuildingAreasWindow()
        {
            InitializeComponent();
        }

        [Import]
        public CopyBuildingAreasViewModel CopyBuildingAreasViewModel
        {
            get { return DataContext as CopyBuildingAreasViewModel; }
            set
            {
                DataContext = value;
                // The window closes with the view model's result.
                value.PropertyChanged += (sender, e) =>
                {
                    // Only a non-null result on a visible window is passed on, since WPF throws
                    // when DialogResult is set on a window not shown as a dialog.
                    if (e.PropertyName == "DialogResult" && value.DialogResult.HasValue && IsVisible)
                    {
                        DialogResult = value.DialogResult;
                    }
                };
            }
        }

        /// <summary>
        /// The storeys whose building areas are copied: chosen in the storey window.
        /// </summary>
        private void OnBrowseLayers(object sender, RoutedEventArgs e)
        {
            var viewModel = CopyBuildingAreasViewModel;
            // Without a view model or a container there is nothing to browse with, so the click
            // does nothing.
            if (viewModel == null || BriraLin.Framework.MefContainer.Container == null) return;
            var window = BriraLin.Framework.MefContainer.Container.GetExportedValue<SelectTargetLayersWindow>();
            window.SelectTargetLayersViewModel.Initialize(viewModel.ProjLayerManager.Layers.ToList());
            window.Owner = this;
            if (window.ShowDialog() == true)
            {
                // Only the layers ticked in the dialog are passed; if none are ticked but the
                // dialog is confirmed, the command receives an empty list.
                viewModel.BrowseLayerCommand.Execute(window.SelectTargetLayersViewModel.Layers.Where(l => l.IsSelected).ToList());
            }
        }
    }
}
