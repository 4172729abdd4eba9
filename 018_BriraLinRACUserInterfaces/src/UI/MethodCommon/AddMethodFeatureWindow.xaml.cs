/*
 * Code-behind for a dialog that lists item features in a FlexGrid bound to an imported view model.
 * MEF creates a new window for each request and sets DataContext through the import, and grid
 * events push the picked row back into the view model.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using C1.WPF.FlexGrid;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon
{
	/// <summary>
	/// Interaction logic for AddMethodFeatureWindow.xaml
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[Export]
	public partial class AddMethodFeatureWindow : BimWindowBase
	{
		public AddMethodFeatureWindow()
		{
			InitializeComponent();
		}

		[Import]
		public AddMethodFeatureViewModel AddMethodFeatureViewModel
		{
			get { return (AddMethodFeatureViewModel)DataContext; }
			set
			{
				DataContext = value;
			}
		}

		/// <summary>
		/// Moves the selection to the bottom row of the current range, then scrolls two rows above
		/// the grid's first row index. For example, a first index of 5 scrolls to Rows[3], while 0
		/// to 2 or an empty grid scrolls to row 0.
		/// </summary>
		private void RowSelect(object sender, RoutedEventArgs e)
		{
			FeatureGrid.Select(FeatureGrid.Selection.BottomRow, FeatureGrid.FrozenColumns + 1);
			var firstRowIndex = FeatureGrid.Rows.Select(item => item.Index).FirstOrDefault();
			FeatureGrid.ScrollIntoView(
				firstRowIndex - 2 > 0 ? FeatureGrid.Rows[firstRowIndex - 2].Index : 0, FeatureGrid.FrozenColumns + 1);
		}

		/// <summary>
		/// The row picked in the grid is the view model's feature.
		/// </summary>
		private void FeatureGrid_SelectionChanged(object sender, CellRangeEventArgs e)
		{
			// The as-cast sets SelectedFeature to null when the selected item is not an
			// ItemFeature.
			AddMethodFeatureViewModel.SelectedFeature = FeatureGrid.SelectedItem as BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd.ItemFeature;
		}
	}
}
