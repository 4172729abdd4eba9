/*
 * Fixed texts for the step progress window, each a read-only static property returning the same
 * literal on every read. No culture lookup takes place, so the texts stay the same whatever the
 * interface language.
 */
namespace BriraLin.RAC.UserInterfaces.Resources
{
    /// <summary>
    /// The tool tips of the step progress window's steps, and its message when the work is cancelled.
    /// </summary>
    public static class Strings_zh_CN
    {
        public static string HintToolTipOfStepImportFile
        {
            get { return "导入文件"; }
        }

        /// <summary>
        /// The property name is used as it stands; renaming it breaks every caller that reads it by
        /// name.
        /// </summary>
        public static string HintToolTipOfStepMatchFunciton
        {
            get { return "匹配功效"; }
        }

        public static string HintToolTipOfStepPropEdit
        {
            get { return "属性编辑"; }
        }

        public static string HintToolTipOfStepUnitCalculate
        {
            get { return "单元格计算"; }
        }

        public static string HintToolTipOfStepCostCalculate
        {
            get { return "费用计算"; }
        }

        public static string HintToolTipOfStepForceAccountCalculate
        {
            get { return "工料机扣减"; }
        }

        public static string HintToolTipOfStepExport
        {
            get { return "导出"; }
        }

        public static string ProgressBarWorkerCancel
        {
            get { return "已取消"; }
        }
    }
}
