using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked.Commands
{
    /// <summary>
    /// A preview slot: the element it shows (its data context is a ParentWindowParamers).
    /// </summary>
    public partial class PreviewPlaceItemControl : UserControl
    {
        public PreviewPlaceItemControl()
        {
            InitializeComponent();
        }
    }
}
