/*
 * Code-behind for a MEF-exported view whose imported view model is stored as its DataContext, so
 * the XAML bindings resolve against ZhuanMoCreatorViewModel. NonShared gives each import its own
 * view instance.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuanMoCreators.ViewModels;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuanMoCreators
{
    /// <summary>
    /// Interaction logic for ZhuanMoCreatorView.xaml
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ZhuanMoCreatorView
    {
        [Import]
        public ZhuanMoCreatorViewModel ViewModel
        {
            [DebuggerStepThrough]
            get { return (ZhuanMoCreatorViewModel)DataContext; }
            [DebuggerStepThrough]
            set { DataContext = value; }
        }

        public ZhuanMoCreatorView()
        {
            this.InitializeComponent();
        }
    }
}
