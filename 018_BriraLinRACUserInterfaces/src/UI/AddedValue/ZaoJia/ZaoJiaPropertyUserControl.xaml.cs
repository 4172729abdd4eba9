/*
 * Code-behind for the cost property view. The constructor only calls InitializeComponent, which
 * builds the controls declared in the paired XAML file.
 */
using System;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.AddedValue.ZaoJia
{
    /// <summary>
    /// Interaction logic for ZaoJiaPropertyUserControl.xaml
    /// </summary>
    public partial class ZaoJiaPropertyUserControl
    {
        bool init;

        public ZaoJiaPropertyUserControl()
        {
            InitializeComponent();
        }

        private void ZaoJiaPropertyUserControl_OnLoaded(object sender, EventArgs e)
        {
        }
    }
}
