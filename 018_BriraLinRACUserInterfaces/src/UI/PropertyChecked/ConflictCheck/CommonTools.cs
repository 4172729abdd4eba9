using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.ConflictCheck
{
    public static class CommonTools
    {
        /// <summary>
        /// The text box the property check grid edits a cell with.
        /// </summary>
        public static TextBox CreateTextBox()
        {
            return new TextBox { BorderThickness = new Thickness(0), VerticalContentAlignment = VerticalAlignment.Center };
        }
    }
}
