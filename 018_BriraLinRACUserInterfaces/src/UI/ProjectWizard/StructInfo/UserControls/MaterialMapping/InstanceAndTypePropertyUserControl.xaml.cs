/*
 * Edits a grid of material properties, each row a MaterialDataViewModel held in dataViewModelList.
 * The add button puts a new instance-property row at the top, and the remove button deletes the
 * selected row only when it is an instance property, showing a message otherwise. Selecting a cell
 * records the row index used by remove and enables remove from that row's IsEnabled. Each of these
 * changes sets DataSourceUpdated, which the constructor clears as its last setup step.
 */
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Models;
using C1.WPF.FlexGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.UserControls.MaterialMapping
{
    /// <summary>
    /// 材质实例和类型属性设置用户控件
    /// </summary>
    public partial class InstanceAndTypePropertyUserControl : UserControl
    {
        public InstanceAndTypePropertyUserControl()
        {
            this.InitializeComponent();
            this.flexGrid.CurrentCellChanged += new EventHandler<CellRangeEventArgs>(OnFlexGridCurrentCellChanged);
            this.addButton.Click += new RoutedEventHandler((sender, e) =>
            {
                MaterialDataViewModel viewModel = new MaterialDataViewModel();
                viewModel.Description = "请设置属性名";
                viewModel.SourceType = Core.DB.ModelMapping.MaterialMapping.MaterialSourceType.InstanceProperty;
                // Inserted at index 0 so the new row comes first in the list.
                this.dataViewModelList.Insert(0, viewModel);
                this.DataSourceUpdated = true;
            });
            this.removeButton.Click += new RoutedEventHandler((sender, e) =>
            {
                // The row's DataItem is read rather than indexing the list, so the right item is
                // found even when the grid's sort order differs from the list order.
                MaterialDataViewModel removeViewModel = (MaterialDataViewModel)this.flexGrid.Rows[this.selectedRowIndex].DataItem;
                if (removeViewModel.SourceType == Core.DB.ModelMapping.MaterialMapping.MaterialSourceType.InstanceProperty)
                {
                    this.dataViewModelList.Remove(removeViewModel);
                    this.DataSourceUpdated = true;
                }
                else
                {
                    MessageService.Instance.ShowMessageBox("Cannot remove valid type property");
                }
            });
            this.removeButton.IsEnabled = false;
            //实例和类型外观的升降序
            this.flexGrid.RowSort.IsInitialSortEnabled = true;
            this.flexGrid.Columns[0].SortDirection = SortDirection.Ascending;
            // Cleared after setup so that building the control does not count as an edit; both
            // buttons start disabled.
            this.DataSourceUpdated = false;
            this.addButton.IsEnabled = false;
        }
        /// <summary>
        /// 表格当前单元变更时间处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFlexGridCurrentCellChanged(object sender, CellRangeEventArgs e)
        {
            //更新选中行的索引，以便获取数据
            this.selectedRowIndex = e.Range.TopRow;
            // A negative or out-of-range row index leaves the remove button and DataSourceUpdated
            // unchanged.
            if (this.dataViewModelList != null && this.selectedRowIndex >= 0 && this.selectedRowIndex < this.dataViewModelList.Count)
            {
                this.removeButton.IsEnabled = ((MaterialDataViewModel)this.flexGrid.Rows[this.selectedRowIndex].DataItem).IsEnabled;
                this.DataSourceUpdated = true;
            }
        }

    }
}
