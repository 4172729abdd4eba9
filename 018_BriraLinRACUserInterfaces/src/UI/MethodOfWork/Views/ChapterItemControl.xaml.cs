/*
 * A WPF user control exported through MEF as non-shared, so each import gets a new instance; its
 * constructor only loads the XAML layout.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Views
{
    /// <summary>
    /// 指引书章节树控件
    /// </summary>
    [Export]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class ChapterItemControl : UserControl
    {
        public ChapterItemControl()
        {
            InitializeComponent();
        }
    }
}
