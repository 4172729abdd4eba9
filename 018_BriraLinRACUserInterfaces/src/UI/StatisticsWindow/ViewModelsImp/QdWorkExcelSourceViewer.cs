/*
 * Fills the grid sources of a QdWorkViewModel for display. The summary grid gets one row per label
 * with one column per header, and the detail grid gets one row per DetailWorkHuizong group. Each
 * write method clears its targets before filling them, so calling it again rebuilds the grid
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
    /// 清单工作量excel源样式树显示器
    /// </summary>
    public class QdWorkExcelSourceViewer
        : IExcelSourceViewer
    {
        /// <summary>
        /// 工程量视图模型对象
        /// </summary>
        private ViewModels.QdWorkViewModel quantityStatisticsViewModel;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="quantityStatisticsViewModelParam"></param>
        public QdWorkExcelSourceViewer(ViewModels.QdWorkViewModel quantityStatisticsViewModelParam)
        {
            this.quantityStatisticsViewModel = quantityStatisticsViewModelParam;
        }

        /// <summary>
        /// 以HierarchicalGridView格式将清单工作量统计汇总数据写入到viewModel中
        /// </summary>
        public void WriteSummaryViewModelDatas()
        {
            #region 数据清除操作

            // Clearing happens before the checks below, so when a list is null or the counts
            // differ, the grid is left empty rather than showing old rows.
            this.quantityStatisticsViewModel.summaryGridViewSource.Clear(); 
            this.quantityStatisticsViewModel.DynamicColumns.Clear();

            #endregion

            #region 显示表头 以及中的数据

            // summaryViewHeaders needs at least five entries. The first list gives one row label
            // per row, the second gives the column keys, and the third to fifth give the
            // quantities for each row.
            List<string> theFirstColumnValues = this.quantityStatisticsViewModel.summaryViewHeaders[0].Item3;
            List<string> theSecondColumnValues = this.quantityStatisticsViewModel.summaryViewHeaders[1].Item3;
            List<decimal> theThirdColumnValues = this.quantityStatisticsViewModel.summaryViewHeaders[2].Item3;
            List<decimal> theForthColumnValues = this.quantityStatisticsViewModel.summaryViewHeaders[3].Item3;
            List<decimal> theFifthColumnValues = this.quantityStatisticsViewModel.summaryViewHeaders[4].Item3;
            if (theFirstColumnValues != null
                && theSecondColumnValues != null
                && theThirdColumnValues != null
                && theForthColumnValues != null
                && theFifthColumnValues != null)
            {
                // The second list is left out of this count check. The inner loop reads the third
                // to fifth lists by row position i, so those lists need one entry per row.
                if (theFirstColumnValues.Count == theThirdColumnValues.Count
                    && theThirdColumnValues.Count == theForthColumnValues.Count
                    && theForthColumnValues.Count == theFifthColumnValues.Count)
                {
                    for (int i = 0; i < theSecondColumnValues.Count; i++)
                    {
                        // The binding path is the trimmed header text, the same key each row's
                        // dictionary uses below; that shared key is how a column finds its value.
                        this.quantityStatisticsViewModel.DynamicColumns.Add(new Column { Binding = new System.Windows.Data.Binding(theSecondColumnValues.ElementAt(i).Trim()) });
                    }

                    for (int i = 0; i < theFirstColumnValues.Count; i++)
                    {
                        // Trimmed header texts must differ from each other and from
                        // "componentName", because adding an existing key to an ExpandoObject
                        // throws. Within one row, every header column holds the same three values.
                        // For labels ["Wall","Slab"], one header " Qty " and quantity lists [1,2],
                        // [3,4], [5,6], the result is a single column bound to "Qty": Wall holds
                        // (1,3,5) and Slab holds (2,4,6).
                        System.Dynamic.ExpandoObject anExpandoObjet = new System.Dynamic.ExpandoObject();

                        IDictionary<String, Object> dictionary = (IDictionary<String, Object>)anExpandoObjet;
                        dictionary.Add("componentName", theFirstColumnValues.ElementAt(i));
                        for (int j = 0; j < theSecondColumnValues.Count; j++)
                        {
                            // Values are taken by row index i, so each row receives its own
                            // quantities, keyed by the trimmed header text.
                            dictionary.Add(theSecondColumnValues.ElementAt(j).Trim(), new QuantityDoubleModel(theThirdColumnValues.ElementAt(i), theForthColumnValues.ElementAt(i), theFifthColumnValues.ElementAt(i)));
                        }

                        this.quantityStatisticsViewModel.summaryGridViewSource.Add(anExpandoObjet);
                    }
                }
            } 

            #endregion
        }

        /// <summary>
        /// 以HierarchicalGridView格式将工程量统计详细数据写入到viewModel中
        /// </summary>
        public void WriteDetailViewModelDatas()
        {
            #region 数据清除操作

            this.quantityStatisticsViewModel.detailGridViewSource.Clear(); 

            #endregion

            #region 显示详细数据

            // Rows that share a DetailWorkHuizong value become one grid row holding the work item
            // data of all of them, keyed by WorkItemNameHuizong. Those names must be unique within
            // a group, or the Add below throws.
            var theRowGroups = from aRow in this.quantityStatisticsViewModel.DetailWorkDatas
                               group aRow by aRow.DetailWorkHuizong into g
                               select g;
            foreach (var rg in theRowGroups)
            {
                IDictionary<String, Object> anExpandoObject = new System.Dynamic.ExpandoObject();

                foreach (var aRow in rg)
                {
                    if (aRow.WorkItemDatas != null && aRow.WorkItemDatas.Count > 0)
                    {
                        foreach (var aWorkItemData in aRow.WorkItemDatas)
                        {
                            anExpandoObject.Add(aWorkItemData.WorkItemNameHuizong, aWorkItemData);
                        }
                    }
                }
                // A group whose rows carry no work item data is skipped, so no empty rows reach
                // the grid.
                if (anExpandoObject.Count > 0)
                {
                    this.quantityStatisticsViewModel.detailGridViewSource.Add(anExpandoObject);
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
