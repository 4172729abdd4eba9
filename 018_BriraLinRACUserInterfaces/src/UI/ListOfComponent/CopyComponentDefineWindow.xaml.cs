/*
 * A dialog window whose view model arrives through a MEF property import and is stored as its
 * DataContext. The OK button sets DialogResult to true and closes the window, so a caller using
 * ShowDialog gets true when OK was pressed.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent
{
    /// <summary>
    /// CopyComponentDefineWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class CopyComponentDefineWindow : Common.BimWindowBase
    {
        /// <summary>
        /// The getter yields null when DataContext holds another type.
        /// </summary>
        [Import]
        public ViewModels.CopyComponentDefineViewModel ViewModel
        {
            get { return DataContext as ViewModels.CopyComponentDefineViewModel; }
            set { DataContext = value; }
        }

        public CopyComponentDefineWindow()
        {
            InitializeComponent();

            btnOK.Click += new RoutedEventHandler(btnOK_Click);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
    }
}
