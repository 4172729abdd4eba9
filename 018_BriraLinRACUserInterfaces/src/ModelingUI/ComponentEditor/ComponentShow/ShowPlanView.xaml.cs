/*
 * A MEF-exported window, created anew for each import, whose only code loads its XAML and holds an
 * imported view model.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentShow.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentShow
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class ShowPlanView : BimWindowBase
    {
        /// <summary>
        /// The view model is only stored here; nothing in this class sets it as DataContext.
        /// </summary>
        [Import]
        public ShowPlanViewModel ShowPlanViewModel { get; set; }
    
        public ShowPlanView()
        {
            InitializeComponent();
        }
    }
}
