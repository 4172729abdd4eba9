/*
 * Level selection window, exported through MEF as a new instance per import; the imported
 * LevelSelectViewModel becomes the window's DataContext, so the XAML bindings read levels and
 * commands from it.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common
{
    /// <summary>
    /// LevelView.xaml 的交互逻辑
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class LevelView : BimWindowBase
    {
        [Import]
        public LevelSelectViewModel LevelSelectViewModel
        {
            get
            {
                // Reads back through DataContext with 'as', so this returns null if DataContext
                // holds another type.
                return this.DataContext as LevelSelectViewModel;
            }
            set { this.DataContext = value; }
        }
        public LevelView()
        {
            this.InitializeComponent();            
        }
    }
}
