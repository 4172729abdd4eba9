/*
 * Code-behind for the component picker window: MEF creates it and injects a fresh view model,
 * which becomes the DataContext that its bindings use.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common.CommonWindows.SelectComponentView.ViewModels;


namespace BriraLin.RAC.UserInterfaces.Common.CommonWindows.SelectComponentView.Views
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SelectComponentView
    {
        [Import]
        public SelectComponentViewModel ViewModel
        {
            // Returns null if the DataContext holds anything other than this view model.
            get { return this.DataContext as SelectComponentViewModel; }
            set { this.DataContext = value; }
        }

        public SelectComponentView()
        {
            InitializeComponent();

        }
    }
}
