/*
 * A dialog window that MEF exports as a new instance for each import; the injected view model
 * becomes its DataContext, and the window follows the view model's DialogResult changes so the
 * view model can close it.
 */
using System.ComponentModel.Composition;
using System.Windows;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.SplitLevel.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.SplitLevel
{
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class LevelInforWindow : BimWindowBase
    {
        private bool _ifWindow = false;

        [Import]
        public LevelInforWindowViewModel ViewModel
        {
            // Yields null before a view model is injected or when the DataContext holds another
            // type, because of the as-cast.
            get { return DataContext as LevelInforWindowViewModel; }
            set
            {
                DataContext = value;
                // The view model's DialogResult closes the window with that result.
                value.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == "DialogResult") DialogResult = value.DialogResult;
                };
            }
        }

        public LevelInforWindow()
        {
            InitializeComponent();
        }
    }
}
