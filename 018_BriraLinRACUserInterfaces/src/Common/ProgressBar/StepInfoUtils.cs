/*
 * Builds the fixed step lists for the progress strip, one per workflow. Each getter creates a new
 * list and new StepInfo objects on every read, so two callers never share step status. Each step
 * receives the list it is added to, which lets StepInfo size itself by the final count and hide
 * the arrow on the last entry. Entries start as Waitting, replacing StepInfo's default of
 * Processing.
 */
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.Common.ProgressBar
{
    public static class StepInfoUtils
    {
        /// <summary>
        /// Seven steps, ending with export, so 520 / 7 gives each step a width of 74. Order
        /// matters: the progress view model marks StepInfoList[i] completed by position against the
        /// progressable's StepStatusList, so entries must line up with that list.
        /// </summary>
        public static IList<StepInfo> CalculateStepInfoList
        {
            get
            {
                // The list is created before any step so each StepInfo can hold it. Width and
                // ArrowVisibility are read later, after every Add, so they see the full list.
                IList<StepInfo> stepInfoList = new List<StepInfo>();
                // The \n splits the label over two lines; the export entry uses a single line.
                stepInfoList.Add(new StepInfo(stepInfoList) { ShortDescription = "导入\n文件", ToolTip=Resources.Strings_zh_CN.HintToolTipOfStepImportFile, Status=StepStatus.Waitting });
                stepInfoList.Add(new StepInfo(stepInfoList) { ShortDescription = "匹配\n功效", ToolTip=Resources.Strings_zh_CN.HintToolTipOfStepMatchFunciton, Status=StepStatus.Waitting });
                stepInfoList.Add(new StepInfo(stepInfoList) { ShortDescription = "属性\n编辑", ToolTip=Resources.Strings_zh_CN.HintToolTipOfStepPropEdit, Status=StepStatus.Waitting });
                stepInfoList.Add(new StepInfo(stepInfoList) { ShortDescription = "单元格\n计算", ToolTip=Resources.Strings_zh_CN.HintToolTipOfStepUnitCalculate, Status=StepStatus.Waitting });
                stepInfoList.Add(new StepInfo(stepInfoList) { ShortDescription = "费用\n计算", ToolTip=Resources.Strings_zh_CN.HintToolTipOfStepCostCalculate, Status=StepStatus.Waitting });
                stepInfoList.Add(new StepInfo(stepInfoList) { ShortDescription = "工料机\n扣减", ToolTip=Resources.Strings_zh_CN.HintToolTipOfStepForceAccountCalculate, Status = StepStatus.Waitting });
                stepInfoList.Add(new StepInfo(stepInfoList) { ShortDescription = "导出", ToolTip=Resources.Strings_zh_CN.HintToolTipOfStepExport, Status=StepStatus.Waitting });
                return stepInfoList;
            }
        }

        //清单计价时用到的
        public static IList<StepInfo> QdStepInfoList
        {
            // Six steps: the seven-step list without the 工料机扣减 step, so each width is 520 / 6 =
            // 86.
            get
            {
                IList<StepInfo> stepInfoList = new List<StepInfo>();
                stepInfoList.Add(new StepInfo(stepInfoList) { ShortDescription = "导入\n文件", ToolTip = Resources.Strings_zh_CN.HintToolTipOfStepImportFile, Status = StepStatus.Waitting });
                stepInfoList.Add(new StepInfo(stepInfoList) { ShortDescription = "匹配\n功效", ToolTip = Resources.Strings_zh_CN.HintToolTipOfStepMatchFunciton, Status = StepStatus.Waitting });
                stepInfoList.Add(new StepInfo(stepInfoList) { ShortDescription = "属性\n编辑", ToolTip = Resources.Strings_zh_CN.HintToolTipOfStepPropEdit, Status = StepStatus.Waitting });
                stepInfoList.Add(new StepInfo(stepInfoList) { ShortDescription = "单元格\n计算", ToolTip = Resources.Strings_zh_CN.HintToolTipOfStepUnitCalculate, Status = StepStatus.Waitting });
                stepInfoList.Add(new StepInfo(stepInfoList) { ShortDescription = "费用\n计算", ToolTip = Resources.Strings_zh_CN.HintToolTipOfStepCostCalculate, Status = StepStatus.Waitting });
                stepInfoList.Add(new StepInfo(stepInfoList) { ShortDescription = "导出", ToolTip = Resources.Strings_zh_CN.HintToolTipOfStepExport, Status = StepStatus.Waitting });
                return stepInfoList;
            }
        }

        //定额计价时用到的
        public static IList<StepInfo> DeStepInfoList
        {
            // Six steps: the seven-step list without the 匹配功效 step. Export stays last, so only it
            // collapses its arrow.
            get
            {
                IList<StepInfo> stepInfoList = new List<StepInfo>();
                stepInfoList.Add(new StepInfo(stepInfoList) { ShortDescription = "导入\n文件", ToolTip = Resources.Strings_zh_CN.HintToolTipOfStepImportFile, Status = StepStatus.Waitting });
                stepInfoList.Add(new StepInfo(stepInfoList) { ShortDescription = "属性\n编辑", ToolTip = Resources.Strings_zh_CN.HintToolTipOfStepPropEdit, Status = StepStatus.Waitting });
                stepInfoList.Add(new StepInfo(stepInfoList) { ShortDescription = "单元格\n计算", ToolTip = Resources.Strings_zh_CN.HintToolTipOfStepUnitCalculate, Status = StepStatus.Waitting });
                stepInfoList.Add(new StepInfo(stepInfoList) { ShortDescription = "费用\n计算", ToolTip = Resources.Strings_zh_CN.HintToolTipOfStepCostCalculate, Status = StepStatus.Waitting });
                stepInfoList.Add(new StepInfo(stepInfoList) { ShortDescription = "工料机\n扣减", ToolTip = Resources.Strings_zh_CN.HintToolTipOfStepForceAccountCalculate, Status = StepStatus.Waitting });
                stepInfoList.Add(new StepInfo(stepInfoList) { ShortDescription = "导出", ToolTip = Resources.Strings_zh_CN.HintToolTipOfStepExport, Status = StepStatus.Waitting });
                return stepInfoList;
            }
        }
    }
}
