/*
 * Code-behind for the list filter view. As a non-shared MEF export, each import gets a new control
 * that loads its XAML.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterUserControls
{
    /// <summary>
    /// 列表过滤用户控件
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class ListFilterControl : UserControl
    {
        public ListFilterControl()
        {
            InitializeComponent();
        }
    }
}
