/*
 * A FlexGrid cell factory. Whenever content is built for column 1 of a group row, it finds the
 * first data item under that group. It then copies that item's Materials to every item in the
 * group's range with the same original model file name, so rows for one model share materials.
 */
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using C1.WPF.FlexGrid;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.CellFactories
{
	public class MappingCellFactory : CellFactory
	{
		private readonly IDictionary<string, ViewModels.ModelMapItemViewModel> _filesCache;

		public override void CreateCellContent(C1FlexGrid grid, Border cellBorder, CellRange cellRange)
		{
			base.CreateCellContent(grid, cellBorder, cellRange);

			if (cellRange.Column == 1 && cellRange.Row >= 0)
			{
				var groupRow = grid.Rows[cellRange.Row] as GroupRow;

				if (groupRow == null)
				{
					return;
				}

				var file = GetModelMapItemViewModel(groupRow);

				if (file != null)
				{
					var name = file.ComponentFile.OriginalModelNameWithExtension;
					var itemsForUpdate = groupRow.GetCellRange().GetData().OfType<ViewModels.ModelMapItemViewModel>().Where(i => i.ComponentFile.OriginalModelNameWithExtension == name);

					foreach (var item in itemsForUpdate)
					{
						item.ComponentFile.Materials = file.ComponentFile.Materials;
					}
				}
			}
		}

        private ViewModels.ModelMapItemViewModel GetModelMapItemViewModel(GroupRow groupRow)
		{
			// The first sub row is followed down through nested groups to a leaf item. A group
			// without children casts its own DataItem, which throws if that holds another type.
			if (groupRow.HasChildren)
			{
				var firstRow = groupRow.GetSubRows()[0];
				return firstRow is GroupRow ? GetModelMapItemViewModel((GroupRow)firstRow) : firstRow.DataItem as ViewModels.ModelMapItemViewModel;
			}
			else
				return (ViewModels.ModelMapItemViewModel)groupRow.DataItem;
		}
	}
}
