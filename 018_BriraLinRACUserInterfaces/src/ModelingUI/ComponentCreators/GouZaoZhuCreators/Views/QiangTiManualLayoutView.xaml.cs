/*
 * Defines a window that MEF exports with the Shared policy, so every import in a container
 * receives the same instance and any state it holds.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.ViewModels;


namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Views
{
	[PartCreationPolicy(CreationPolicy.Shared)]
	[Export]
    public class GouZaoZhuManualLayoutView : BimWindowBase
	{
        bool layoutFlag;
        internal TabControl layoutTab;
 

        /// <summary>
        /// 用于 绑定Prism视图的 ViewModel.
        /// </summary>
        /// <value>The view model.</value>
        [Import]
        public GouZaoZhuManualLayoutViewModel ViewModel { get; set; }

        
        /// <summary>
        /// The body is empty; MEF sets the imported ViewModel property only after construction, so
        /// it is still null here.
        /// </summary>
        public GouZaoZhuManualLayoutView()
        {
		}
    }
}
