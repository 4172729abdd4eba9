// Stand-in for ComponentOne's C1.WPF.FlexGrid cell editor (no vendor source recalled; written from
// the callers in the parts): the text box the grid puts into a cell being edited.
using System.Windows.Controls;

namespace C1.WPF.FlexGrid
{
    public class CellEditor : TextBox
    {
    }
}
