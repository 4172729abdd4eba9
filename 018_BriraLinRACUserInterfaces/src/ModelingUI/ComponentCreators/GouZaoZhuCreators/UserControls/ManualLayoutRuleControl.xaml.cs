/*
 * Code-behind for a WPF user control whose FlexGrid, RuleFg, shows rows 0, 2, 4 and so on and
 * hides the others as they load.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.UserControls
{
    /// <summary>
    /// 信息填充布置规则编辑界面
    /// </summary>
    public partial class ManualLayoutRuleControl : UserControl
    {
        public ManualLayoutRuleControl()
        {
            InitializeComponent();

            // This must follow InitializeComponent, which assigns RuleFg from the XAML.
            this.RuleFg.LoadedRow += new EventHandler<CellRangeEventArgs>(RuleFg_LoadedRow);

        }

        private void RuleFg_LoadedRow(object sender, CellRangeEventArgs e)
        {
            if (e.Row > 0 && e.Row % 2 == 1)
            {
                // Collapsed hides the row and frees its space, so the visible rows close up.
                this.RuleFg.Rows[e.Row].Visibility = System.Windows.Visibility.Collapsed;
            }
        }

    }
}
