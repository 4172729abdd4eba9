/*
 * Defines a window that MEF exports with the NonShared policy, so each import gets a new instance.
 * The imported view model is stored as its DataContext, and the getter returns null if DataContext
 * holds some other type.
 */
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Views
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
	public partial class GouZaoZhuLayoutView : BimWindowBase
	{
        bool layoutFlag;

        [Import]
        public GouZaoZhuLayoutViewModel GouZaoZhuLayoutViewModel
        {
            // The imported view model is the binding source of the window.
            get { return DataContext as GouZaoZhuLayoutViewModel; }
            set { DataContext = value; }
        }

        public GouZaoZhuLayoutView()
        {
            InitializeComponent();
        }
    }
}
