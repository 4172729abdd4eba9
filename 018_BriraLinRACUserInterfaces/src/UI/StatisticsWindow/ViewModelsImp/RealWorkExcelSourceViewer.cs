/*
 * Fills the grid sources of a RealWorkViewModel. The summary grid gets one row per work item label
 * with one column per header. The detail grid gets one row per pair of parent grid row and work
 * item name. Each write method clears its targets first, so calling it again rebuilds the grid
 * rather than appending to it. WriteAllViewModelDatas runs the summary write, then the detail
 * write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces;
using C1.WPF.FlexGrid;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.BaseModules;


namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsImp
{    
    /// <summary>
    /// 实际工作量excel源样式树显示器
    /// </summary>
    public class RealWorkExcelSourceViewer
        : IExcelSourceViewer
    {
        private ViewModels.RealWorkViewModel realWorkViewModel;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="realWorkViewModelParam"></param>
        public RealWorkExcelSourceViewer(ViewModels.RealWorkViewModel realWorkViewModelParam)
        {
            this.realWorkViewModel = realWorkViewModelParam;
        }

        /// <summary>
        /// 以HierarchicalGridView格式将实际工作量统计汇总数据写入到viewModel中
        /// </summary>
        public void WriteSummaryViewModelDatas()
        {
            //数据清除操作
            this.realWorkViewModel.summaryGridViewSource.Clear();
            // Clearing comes before the null and count checks, so on mismatched input the grid is
            // left empty rather than showing old rows.
            this.realWorkViewModel.DynamicColumns.Clear();

            #region 显示表头 以及中的数据

            // realWorkSummaryViewHeaders needs at least three entries: the row labels, the column
            // keys, and one value per row.
            List<string> theFirstColumnValues = this.realWorkViewModel.realWorkSummaryViewHeaders[0].Item3;
            List<string> theSecondColumnValues = this.realWorkViewModel.realWorkSummaryViewHeaders[1].Item3;
            List<decimal> theThirdColumnValues = this.realWorkViewModel.realWorkSummaryViewHeaders[2].Item3;
            if (theFirstColumnValues != null
                && theSecondColumnValues != null
                && theThirdColumnValues != null)
            {
                // The inner loop indexes the third list by row position i, so the third list needs
                // one entry per row.
                if (theFirstColumnValues != null
                    && theSecondColumnValues != null
                    && theThirdColumnValues != null
                    && theFirstColumnValues.Count == theThirdColumnValues.Count)
                {
                    for (int i = 0; i < theSecondColumnValues.Count; i++)
                    {
                        this.realWorkViewModel.DynamicColumns.Add(new Column { Binding = new System.Windows.Data.Binding(theSecondColumnValues.ElementAt(i).Trim()) });
                    }

                    for (int i = 0; i < theFirstColumnValues.Count; i++)
                    {
                        System.Dynamic.ExpandoObject anExpandoObjet = new System.Dynamic.ExpandoObject();

                        IDictionary<String, Object> dictionary = (IDictionary<String, Object>)anExpandoObjet;
                        // Header texts must be distinct after trimming and must differ from
                        // "WorkItemName". For labels ["A","B"], headers ["x","y"] and values
                        // [7,9], row A holds 7 under both x and y, and row B holds 9 under both.
                        dictionary.Add("WorkItemName", theFirstColumnValues.ElementAt(i));
                        for (int j = 0; j < theSecondColumnValues.Count; j++)
                        {
                            // Values are taken by row index i, so each row receives its own value,
                            // keyed by the trimmed header text.
                            dictionary.Add(theSecondColumnValues.ElementAt(j).Trim(), theThirdColumnValues.ElementAt(i));
                        }

                        this.realWorkViewModel.summaryGridViewSource.Add(anExpandoObjet);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 以HierarchicalGridView格式将实际工作量统计详细数据写入到viewModel中
        /// </summary>
        public void WriteDetailViewModelDatas()
        {
            //数据清除操作
            this.realWorkViewModel.DetailGridViewSource.Clear();

            #region 显示详细数据

            // Items are grouped by the parent of their source grid row, then within each parent by
            // WorkItemNameHuizong in key order. The sub-groups are then flattened, so each group
            // is one pair of parent and name. Items whose parent is null share one group, which
            // the checks below leave empty.
            var theRowGroups = from aRow in this.realWorkViewModel.RealWorkItemDatas
                               group aRow by aRow.SourceRow.ParentRow into pg
                               from g in pg.GroupBy(x => x.WorkItemNameHuizong).OrderBy(x => x.Key)
                               select g;
            foreach (var rg in theRowGroups)
            {
                IDictionary<String, Object> anExpandoObject = new System.Dynamic.ExpandoObject();

                // Every item in a group has the same parent, so this sequence repeats that one
                // parent once per item, and the ordering by Index has only one distinct row to
                // order.
                var theRealWorkItemParents = from aRow in rg
                                             where aRow.SourceRow.ParentRow is Row
                                             select aRow.SourceRow.ParentRow;

                var theRealWorkItemRealRows = theRealWorkItemParents.OrderBy(x => x.Index);
                foreach (var aRealWorkItem in theRealWorkItemRealRows)
                {
                    // GroupRow parents are excluded here. A parent's Item is stored only if it is
                    // a RealWorkItemData with the group's name. The value stored is the parent's
                    // own item, not the grouped child items.
                    if (!(aRealWorkItem is GroupRow))
                    {
                        if (aRealWorkItem is Row)
                        {
                            Row aRow = aRealWorkItem as Row;
                            if (aRow.Item is RealWorkItemData)
                            {
                                RealWorkItemData realWorkItemData = aRow.Item as RealWorkItemData;
                                if (rg.Key == realWorkItemData.WorkItemNameHuizong)
                                {
                                    anExpandoObject.Add(realWorkItemData.WorkItemNameHuizong, realWorkItemData);
                                }
                            }
                        }
                    }
                }
                // A group where no parent passed the checks, including the group of items with a
                // null parent, adds nothing to the grid.
                if (anExpandoObject.Count > 0)
                {
                    this.realWorkViewModel.DetailGridViewSource.Add(anExpandoObject);
                }
            }
            #endregion
        }


        /// <summary>
        /// 将汇总数据 详细数据 全部写入到viewModel中
        /// </summary>
        public void WriteAllViewModelDatas()
        {
            this.WriteSummaryViewModelDatas();
            this.WriteDetailViewModelDatas();
        }
    }
}
