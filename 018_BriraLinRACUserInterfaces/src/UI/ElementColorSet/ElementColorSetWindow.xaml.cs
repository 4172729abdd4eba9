/*
 * Code-behind for the colour dialog. MEF creates a new window for each import. The shared view
 * model arrives through a write-only import that sets DataContext, so the XAML bindings resolve
 * against it.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using DataGridCell = System.Windows.Controls.DataGridCell;
using BriraLin.RAC.UserInterfaces.UI.ElementColorSet.ViewModels;
using System.Windows.Markup;

namespace BriraLin.RAC.UserInterfaces.UI.ElementColorSet
{
    /// <summary>
    /// ElementColorSetWindow.xaml 的交互逻辑
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class ElementColorSetWindow : BimWindowBase
    {
        /// <summary>
        /// No getter exists, so the injected view model can be read back only through DataContext.
        /// </summary>
        [Import]
        public ElementColorSetViewModel ElementColorSetViewModel
        {
            set { this.DataContext = value; }
        }

        public ElementColorSetWindow()
        {
            InitializeComponent();
        }
    }
}
