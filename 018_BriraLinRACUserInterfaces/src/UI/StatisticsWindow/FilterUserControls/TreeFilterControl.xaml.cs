/*
 * Code-behind for the tree filter view. As a non-shared MEF export, each import gets a new control
 * that loads its XAML.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterUserControls
{
    /// <summary>
    /// 树形过滤用户控件
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class TreeFilterControl : UserControl
    {
        public TreeFilterControl()
        {
            InitializeComponent();
        }
    }
}
