/*
 * When set through SetFailureHandlingOptions, it answers every failure by rolling back the pending
 * transaction and returning Continue, so any failure undoes the whole transaction.
 */
namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove.BaseCommands {
    using Autodesk.Revit.DB;

    /// <summary>
    /// 模型完善失败处理预处理
    /// </summary>
    public class ModelImproveFailuresPreprocessor : IFailuresPreprocessor {
        /// <summary>
        /// 预处理
        /// </summary>
        public FailureProcessingResult PreprocessFailures(FailuresAccessor data) {
            data.RollBackPendingTransaction();
            return FailureProcessingResult.Continue;
        }
    }
}
