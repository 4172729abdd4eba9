/*
 * Storey-selection dialog exported through MEF as a new instance per request. Its imported view
 * model becomes the data context, and the window closes with whatever DialogResult that view model
 * sets. The caller can then read the ticked layers from the view model once ShowDialog returns
 * true.
 */
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.Modeling.Core;
using BriraLin.RAC.UserInterfaces.Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiDuplicate.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiDuplicate.Views
{
    /// <summary>
    /// 选择目标楼层窗口
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class SelectTargetLayersWindow : BimWindowBase
    {
        public SelectTargetLayersWindow()
        {
            InitializeComponent();
        }

        [Import]
        public SelectTargetLayersViewModel SelectTargetLayersViewModel
        {
            get { return DataContext as SelectTargetLayersViewModel; }
            set
            {
                DataContext = value;
                // The window closes with the view model's result.
                value.PropertyChanged += (sender, e) =>
                {
                    // The check keeps a null result, or one raised before the window is shown,
                    // from being applied.
                    if (e.PropertyName == "DialogResult" && value.DialogResult.HasValue && IsVisible)
                    {
                        DialogResult = value.DialogResult;
                    }
                };
            }
        }
    }
}
