/*
 * Code-behind for a WPF user control: the constructor builds the layout declared in its XAML, and
 * the class also holds a handler taking a grid's cell-range event arguments.
 */
using System.Windows;
using System.Windows.Controls;
using C1.WPF;
using C1.WPF.FlexGrid;


namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.UserControls
{
    /// <summary>
    /// JdffControl.xaml 的交互逻辑
    /// </summary>
    public partial class JdffControl : UserControl
    {
        private bool _isDataChanged;

        public JdffControl()
        {
            // Elements named in the XAML stay null until this call, so anything that uses them
            // must come after it.
            InitializeComponent();
        }

        /// <summary>
        /// 进入单元格编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JdffGrid_GridBeginEdit(object sender, CellRangeEventArgs e)
        {
        }
    }
}
