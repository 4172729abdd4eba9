using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked.Commands
{
    /// <summary>
    /// The group window's preview: six slots, one per row of its grid.
    /// </summary>
    public partial class PreviewPlaceControl : UserControl
    {
        public PreviewPlaceControl(CombinationComponentShowWindow parentWindow)
        {
            InitializeComponent();
            ParentWindow = parentWindow;
        }

        /// <summary>
        /// The window the preview is in.
        /// </summary>
        public CombinationComponentShowWindow ParentWindow { get; private set; }
    }
}
