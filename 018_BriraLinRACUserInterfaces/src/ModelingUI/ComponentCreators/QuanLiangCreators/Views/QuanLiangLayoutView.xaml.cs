/*
 * Code-behind for a MEF-exported window: the constructor loads the XAML, then sizes the RuleFg
 * grid, and MEF puts the imported view model into DataContext, which the bindings read.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.ViewModels;
using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Views
{
    /// <summary>
    /// QuanLiangLayoutView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class QuanLiangLayoutView : BimWindowBase
    {
		public QuanLiangLayoutView()
		{
			this.InitializeComponent();

            // RuleFg exists only after InitializeComponent, so these settings must follow it.
            // Columns 1 to 3 get fixed pixel widths and centred headers, while column 0 keeps
            // whatever the XAML gives it.
            RuleFg.RowHeaders.Rows.DefaultSize = 30;
            RuleFg.Columns[1].Width = new GridLength(100, GridUnitType.Pixel);
            RuleFg.Columns[2].Width = new GridLength(125, GridUnitType.Pixel);
            RuleFg.Columns[3].Width = new GridLength(125, GridUnitType.Pixel);
            RuleFg.Columns[1].HeaderTextAlignment = System.Windows.TextAlignment.Center;
            RuleFg.Columns[2].HeaderTextAlignment = System.Windows.TextAlignment.Center;
            RuleFg.Columns[3].HeaderTextAlignment = System.Windows.TextAlignment.Center;
		}

        [Import]
        public QuanLiangLayoutViewModel ViewModel
        {
            // This is an 'as' cast, so it yields null whenever DataContext holds another type.
            get { return DataContext as QuanLiangLayoutViewModel; }
            set { DataContext = value; }
        }
	}
}
