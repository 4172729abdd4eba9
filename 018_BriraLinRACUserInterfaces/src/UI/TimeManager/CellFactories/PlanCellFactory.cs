/*
 * Custom FlexGrid cell factory that draws chart cells for a plan grid, taking the PlanViewModel
 * from the grid's DataContext. For the requested column range it hands each matching plan column
 * to a PolyCellFactory. When the view model is a CreateColumnAndDataService with progress-monitor
 * data, it then draws one more cell from that data, using the column position where the scan
 * stopped.
 */
using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.Common;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.Datas;
using C1.WPF.C1Chart;
using C1.WPF.FlexGrid;
using System;
using System.Windows.Controls;
using System.Windows;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModelDatas;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.CellFactories
{
    //用户自定义的CellFactory  
    public class PlanCellFactory : CellFactory
    {
        public override void CreateCellContent(C1FlexGrid grid, Border border, CellRange range)
        {
            PlanViewModel planViewModel = grid.DataContext as PlanViewModel;
            if (planViewModel == null)
                return;

            int unitIndex = 0;
            int index = -1;
           
            // With index still at -1 this check returns false, so the plan-column loop runs on
            // every call.
            if(!IsProgressMonitorData(planViewModel,index))
            {
            IList<PlanSingleColumn> columns = planViewModel.Columns;
            
            if (columns == null || columns.Count <= 0)
            {
                return;
            }

            // index counts every column, while unitIndex counts only those without a plan name, so
            // the two can differ once a named column is skipped.
            foreach (PlanSingleColumn singleColumn in columns)
            {
                index = index + 1;
                // The range C1..C2 is counted in unitIndex terms. Example with columns [unnamed A,
                // named B, unnamed C] and C1 = C2 = 1: A only advances unitIndex to 1, B is
                // skipped, and C is drawn as unit 1 at index 2, so the loop ends with index 2. A
                // fourth column would stop the loop with index 3.
                if (unitIndex > range.C2)
                    break;
                if ((unitIndex >= range.C1) && (String.IsNullOrEmpty(singleColumn.PlanName)))
                {
                   
                    PolyCellFactory polyCellFactory = new PolyCellFactory(singleColumn, unitIndex, planViewModel, index);

                    // 如果是表格体部分，创建保存图表单元格所需要的数据
                    polyCellFactory.CreateCellContent(grid, border, range);


                    unitIndex = unitIndex + 1;
                 
                   
                }
                else if (String.IsNullOrEmpty(singleColumn.PlanName))
                {
                    unitIndex = unitIndex + 1;
                }
            }
                }
            //创建工期模拟单元格 
            CreateProgressMonitorCellContent(grid, border, range, planViewModel, index);
        }
        /// <summary>
        /// True only when plan is a CreateColumnAndDataService with non-null
        /// ProgressMonitorViewModelData and index is not negative.
        /// </summary>
        private bool IsProgressMonitorData(PlanViewModel plan,int index)
        {
            CreateColumnAndDataService CCDS = plan as CreateColumnAndDataService;

            if(CCDS!=null)
            {
                if ( index < 0 || (CCDS.ProgressMonitorViewModelData == null))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reached only with a non-empty column list, so index is the last column position the loop
        /// visited.
        /// </summary>
        private void CreateProgressMonitorCellContent(C1FlexGrid grid, Border border, CellRange range, PlanViewModel plan, int index)
        {
            if (!IsProgressMonitorData(plan, index))
            {
                return;
            }
            CreateCellsOfProgressMonitorExpertyDatas(grid, border, range, plan, index);
        }

        /// <summary>
        /// 创建一列中计划单元格的数据
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="border"></param>
        /// <param name="range"></param>
        /// <param name="plan"></param>
        /// <param name="index"></param>
        private void CreateCellsOfProgressMonitorExpertyDatas(C1FlexGrid grid, Border border, CellRange range, PlanViewModel plan, int index)
        {
            CreateColumnAndDataService cCDS = plan as CreateColumnAndDataService;
            if (cCDS == null)
                return;

            ProgressMonitorViewModelData res = cCDS.ProgressMonitorViewModelData;
            // res is non-null because the caller checked it. An index past the end of res.Columns
            // draws nothing.
            if (index < res.Columns.Count)
            {
                SimulateSettingResultData designerSimulateDatas = res.Columns[index];

                PolyCellFactory polyCellFactory = new PolyCellFactory(designerSimulateDatas);

                polyCellFactory.CreateCellContent(grid, border, range);
            }
        }


    }
}
