/*
 * Code-behind for a WPF window that the composition container exports with a new instance per
 * import. The imported view model is stored as the DataContext, so the XAML bindings and this
 * property share one object.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ComponentFilter.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Views
{
    /// <summary>
    ///     ComponentFilterWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ComponentFilterWindow : BimWindowBase
    {
        /// <summary>
        /// The setter replaces the DataContext, and the getter returns null if the DataContext is
        /// not a ComponentFilterViewModel.
        /// </summary>
        [Import]
        public ComponentFilterViewModel ComponentFilterViewModel
        {
            get { return DataContext as ComponentFilterViewModel; }
            set { DataContext = value; }
        }

        public ComponentFilterWindow()
        {
            InitializeComponent();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
           // Runs after the base close handling, so change tracking is reset only once the window
           // has closed.
           ReSetChanged();
        }
    } 
}
