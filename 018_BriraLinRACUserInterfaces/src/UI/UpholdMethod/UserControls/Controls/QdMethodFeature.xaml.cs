/*
 * Code-behind for a user control whose grid opens the newly selected cell for editing.
 */
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Controls
{
    /// <summary>
    /// QdMethodFeature.xaml 的交互逻辑
    /// </summary>
    public partial class QdMethodFeature : UserControl
    {
        public QdMethodFeature()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当flexgrid的单元格选择置改变方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlexGrid_SelectionChanged(object sender, CellRangeEventArgs e)
        {
            var flexGrid = sender as C1.WPF.FlexGrid.C1FlexGrid;
            // Editing starts only while the grid itself has focus, so selection changes made by
            // code or binding elsewhere open no editor.
            if (flexGrid != null && flexGrid.IsFocused)
            {
                flexGrid.StartEditing(false, e.Row, e.Column);
            }
        }
    }
}
