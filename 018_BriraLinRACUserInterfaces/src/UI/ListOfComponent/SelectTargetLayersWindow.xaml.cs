/*
 * A layer-picking dialog where the select-all check box drives every listed layer. Clicking the
 * box sets IsSelected on each SelectedLayerViewModel in the list's ItemsSource to the box's new
 * checked state, then re-lays out the list.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent
{
    /// <summary>
    /// SelectTargetLayersWindow.xaml 的交互逻辑
    /// </summary>
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [Export]
    public partial class SelectTargetLayersWindow : Common.BimWindowBase
    {
        public SelectTargetLayersWindow()
        {
            InitializeComponent();
            this.chkSelectAllLayers.Click += new RoutedEventHandler(chkSelectAllLayers_Click);
        }

        void chkSelectAllLayers_Click(object sender, RoutedEventArgs e)
        {
            // An unchecked or indeterminate (null) box takes the else branch and clears every
            // item.
            if (this.chkSelectAllLayers.IsChecked == true)
            {
                // Throws if ItemsSource is null or holds anything other than
                // SelectedLayerViewModel.
                foreach (ViewModels.SelectedLayerViewModel item in this.listLayers.ItemsSource)
                {
                    item.IsSelected = true;
                }

                // Forces a layout pass right after the flags change.
                this.listLayers.UpdateLayout();
            }

            else
            {
                foreach (ViewModels.SelectedLayerViewModel item in this.listLayers.ItemsSource)
                {
                    item.IsSelected = false;
                }

                this.listLayers.UpdateLayout();
            }
        }
    }
}
