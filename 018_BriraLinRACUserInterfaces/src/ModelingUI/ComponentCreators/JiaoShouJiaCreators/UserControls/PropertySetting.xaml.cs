/*
 * Code-behind for the property settings control. Its constructor only loads the XAML layout, so
 * the grid's content and behaviour come from the markup and the data bound to it.
 */
using C1.WPF.FlexGrid;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.DB.Component;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JiaoShouJiaCreators.UserControls.CellFactory;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JiaoShouJiaCreators.UserControls
{
    public partial class PropertySetting : UserControl
    {
        public PropertySetting()
        {
            InitializeComponent();

        }

        void logicalGrid_CellValueChanged(object sender, CellRangeEventArgs e)
        {
        }
    }
}
