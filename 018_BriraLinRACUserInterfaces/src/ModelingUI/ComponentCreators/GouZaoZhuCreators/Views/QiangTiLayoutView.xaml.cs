using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using ComponentEditors = BriraLin.RAC.CommonFeatures.View.ComponentEditorView.Views.ComponentEditors;
using System.Windows;
using ComponentSelectors = BriraLin.RAC.CommonFeatures.View.ComponentSelectorView.Views.ComponentSelectors;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Constants;
using BriraLin.RAC.UserInterfaces.ModelingUI.Wrappers;
using BriraLin.RAC.UserInterfaces.Common.Constants;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Views
{
    /// <summary>
    /// NonShared creation gives each import a new window with its own imported view model, so no
    /// layout state carries from one opening to the next.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
	public class GouZaoZhuLayoutView : BimWindowBase
	{
        bool layoutFlag;

        /// <summary>
        /// This property is filled by MEF composition after the constructor runs, so it is still
        /// null inside the constructor.
        /// </summary>
        [Import]
        public GouZaoZhuLayoutViewModel GouZaoZhuLayoutViewModel
        {
            get;
            set;
        }

        public GouZaoZhuLayoutView()
        {
        }
    }
}
