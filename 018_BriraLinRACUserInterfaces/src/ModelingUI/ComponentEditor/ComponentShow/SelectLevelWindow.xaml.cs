/*
 * A MEF-exported window, created anew for each import, that takes its imported view model as data
 * context and copies that model's DialogResult onto its own.
 */
using System.Windows;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentShow.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentShow
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SelectLevelWindow : BimWindowBase
    {
        [Import]
        public SelectLevelViewModel ViewModel
        {
            get { return DataContext as SelectLevelViewModel; }
            set
            {
                DataContext = value;
                // The view model's DialogResult closes the window with that result.
                value.PropertyChanged += (sender, e) =>
                {
                    // The property name is matched as a plain string, so renaming DialogResult on
                    // the view model would stop the window from closing.
                    if (e.PropertyName == "DialogResult") DialogResult = value.DialogResult;
                };
            }
        }
    
        public SelectLevelWindow()
        {
            InitializeComponent();
        }
    }
}
