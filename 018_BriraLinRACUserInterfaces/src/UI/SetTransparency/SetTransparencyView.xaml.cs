/*
 * Defines the transparency dialog window, created anew for each import, which takes
 * SetTransparencyViewModel as its data context and follows that model's DialogResult.
 */
using System.ComponentModel.Composition;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.SetTransparency
{
    [Export]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class SetTransparencyView : Common.BimWindowBase
    {
        /// <summary>
        /// The getter returns null when the data context holds some other type.
        /// </summary>
        [Import]
        public SetTransparencyViewModel ViewModel
        {
            get
            {
                return DataContext as SetTransparencyViewModel;
            }
            set
            {
                DataContext = value;
                // The view model's DialogResult closes the window with that result.
                value.PropertyChanged += (sender, e) =>
                {
                    // The handler captures value, so it reads the model it was attached with, even
                    // after the property is reassigned.
                    if (e.PropertyName == "DialogResult") DialogResult = value.DialogResult;
                };
            }
        }

        public SetTransparencyView()
        {
            InitializeComponent();
        }
    }
}
