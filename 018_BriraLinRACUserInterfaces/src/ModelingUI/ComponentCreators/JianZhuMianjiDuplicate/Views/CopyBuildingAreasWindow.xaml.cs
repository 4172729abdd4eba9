using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.Modeling.Core;
using BriraLin.RAC.UserInterfaces.Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiDuplicate.ViewModels;
using BriraLin.RAC.Core.DB.Component;
using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiDuplicate.Views
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CopyBuildingAreasWindow : BimWindowBase
    {
        public CopyBuildingAreasWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// MEF injects the view model here, and it becomes the DataContext. The getter returns null
        /// if the DataContext holds some other type.
        /// </summary>
        [Import]
        public CopyBuildingAreasViewModel CopyBuildingAreasViewModel
        {
            get { return DataContext as CopyBuildingAreasViewModel; }
            set
            {
                DataContext = value;
                // The window closes with the view model's result.
                value.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == "DialogResult" && value.DialogResult.HasValue && IsVisible)
                    {
                        DialogResult = value.DialogResult;
                    }
                };
            }
        }
    }
}
