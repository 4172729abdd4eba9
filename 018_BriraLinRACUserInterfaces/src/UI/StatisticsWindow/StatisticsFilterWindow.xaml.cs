/*
 * Code-behind for a statistics filter window. MEF imports the view model into DataContext,
 * Initialize hands the parent model and the confirm callback to it, and closing the window checks
 * one of two radio buttons according to a flag.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterViewModels;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow
{
    [PartCreationPolicy(CreationPolicy.NonShared), Export]
    public partial class StatisticsFilterWindow : BimWindowBase
    {
        /// <summary>
        /// Setting this replaces DataContext, so the XAML bindings resolve against the imported
        /// view model.
        /// </summary>
        [Import]
        public StatisticsFilterViewModel ViewModel
        {
            get { return DataContext as StatisticsFilterViewModel; }
            set { DataContext = value; }
        }

        public StatisticsFilterWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call only after MEF has set ViewModel.
        /// </summary>
        public void Initialize(IStatisticsFilter parentWindowModel, Action confirmAction)
        {
            ViewModel.Initialize(parentWindowModel, confirmAction);
        }

        protected override void OnClosed(EventArgs e)
        {
            // The list button is checked unless the flag is set; in that case the tree button is
            // checked and the flag is cleared, so only one close uses the tree choice.
            if (!_periodChage)
            {
                listRadioButton.IsChecked = true;
            }
            else
            {
                _periodChage = false;
                treeRadioButton.IsChecked = true ;
            }
            base.OnClosed(e);
        }

        bool _periodChage=false;

    }
}
