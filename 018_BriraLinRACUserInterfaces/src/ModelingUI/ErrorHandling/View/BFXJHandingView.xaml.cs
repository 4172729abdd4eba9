/*
 * Window whose two grids supply the selected rows that BFXJHandingViewModel acts on. It keeps that
 * view model as its DataContext, and MEF creates a new window per resolve and sets the view model
 * through the imported property.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ErrorHandling.ViewModel;
using Microsoft.Practices.Prism.MefExtensions;
using System.Windows.Threading;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ErrorHandling.View
{
    /// <summary>
    /// BFXJHandingView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class BFXJHandingView : BimWindowBase
    {
        public BFXJHandingView()
        {
            InitializeComponent();
            // Makes both delete commands re-query their can-execute predicates so bound controls
            // show the current enabled state; skipped when no data context exists yet.
            if (BFXJHandingViewModel != null)
            {
                BFXJHandingViewModel.DeleteCommond.RaiseCanExecuteChanged();
                BFXJHandingViewModel.DeleteIntersectsCommond.RaiseCanExecuteChanged();
            }
        }

        [Import]
        public BFXJHandingViewModel BFXJHandingViewModel
        {
            get
            {
                if (DataContext == null)
                {
                    return null;
                }

                // A DataContext of any other type makes this cast throw InvalidCastException.
                return ((BFXJHandingViewModel)this.DataContext);
            }
            set
            {
                this.DataContext = value;
            }
        }
    }
}
