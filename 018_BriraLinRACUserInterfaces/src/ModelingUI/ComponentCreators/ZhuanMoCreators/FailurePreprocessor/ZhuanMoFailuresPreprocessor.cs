/*
 * Reacts to failures raised when a transaction that creates a ZhuanMo is committed. It sorts the
 * failure messages into two filtered groups. It first resolves the resolvable ones and may stop
 * there with a rollback, then passes delete-only errors to the error path. The TryAgain flag is
 * shared state: ProcessError can clear it, and its final value decides between continuing and
 * rolling back.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.Common.FailuresPreprocessor;
using BriraLin.Shared;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuanMoCreators.FailurePreprocessor
{
    /// <summary>
    /// 转模失败消息预处理器
    /// </summary>
    public class ZhuanMoFailuresPreprocessor : BaseFailuresPreprocessor
    {
        /// <summary>
        /// Starts false, so the final return asks for a rollback only when a caller has set it
        /// beforehand.
        /// </summary>
        private bool tryAgain = false;
        /// <summary>
        /// Starts empty, and the setter replaces the whole list rather than adding to it.
        /// </summary>
        private List<ElementId> failedIds = new List<ElementId>();

        /// <summary>
        /// 失败后是否再次尝试
        /// </summary>
        public bool TryAgain
        {
            get
            {
                return this.tryAgain;
            }
            set
            {
                this.tryAgain = value;
            }
        }

        /// <summary>
        /// 失败的ID
        /// </summary>
        public List<ElementId> FailedIds
        {
            get
            {
                return this.failedIds;
            }
            set
            {
                this.failedIds = value;
            }
        }

        /// <summary>
        /// 预处理
        /// </summary>
        public override FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            var failureMessages = failuresAccessor.GetFailureMessages();
            // With no messages there is nothing to resolve, so the transaction goes ahead
            // unchanged.
            if (failureMessages.IsEmpty())
                return FailureProcessingResult.Continue;

            // Both queries are deferred, so they are checked against the messages only when the
            // process methods enumerate them.
            var summaryShrinkableOrHasResolution =
                failureMessages.Where(m => m.HasResolutions() || m.GetSeverity() == FailureSeverity.DocumentCorruption);
            // Selects errors whose only remedy among delete, fix and unlock is deleting elements.
            var summaryResolutionOfErrors = failureMessages.Where(
                    m => m.GetSeverity() == FailureSeverity.Error &&
                        m.HasResolutionOfType(FailureResolutionType.DeleteElements) &&
                        !m.HasResolutionOfType(FailureResolutionType.FixElements) &&
                        !m.HasResolutionOfType(FailureResolutionType.UnlockConstraints));

            var needBreak = false;

            ProcessFailures(summaryShrinkableOrHasResolution, failuresAccessor, out needBreak);
            // A corruption or deletable failure found in the first pass ends processing at once,
            // and the error pass is skipped.
            if (needBreak)
                return FailureProcessingResult.ProceedWithRollBack;

            ProcessError(summaryResolutionOfErrors, failuresAccessor);

            return TryAgain ? FailureProcessingResult.ProceedWithRollBack : FailureProcessingResult.Continue;
        }

        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="needBreak">是否需要终止</param>
        private void ProcessFailures(IEnumerable<FailureMessageAccessor> failureMessages, FailuresAccessor failuresAccessor, out bool needBreak)
        {
            needBreak = false;

            foreach (var failureMessage in failureMessages)
            {
                // The first such message clears all warnings and stops the loop, so messages after
                // it are left unresolved.
                if (failureMessage.GetSeverity() == FailureSeverity.DocumentCorruption ||
                    failureMessage.HasResolutionOfType(FailureResolutionType.DeleteElements))
                {
                    failuresAccessor.DeleteAllWarnings();
                    needBreak = true;
                    break;
                }
                // Detach is tried before fix, and a message offering both has its resolution type
                // set and is resolved once per type.
                FailureResolutionType[] usefulTypes = { FailureResolutionType.DetachElements, FailureResolutionType.FixElements };
                foreach (var usefulType in usefulTypes)
                {
                    if (!failureMessage.HasResolutionOfType(usefulType))
                        continue;

                    var resolutions = failureMessage.GetResolutions();
                    if (resolutions.IsEmpty())
                        continue;

                    failureMessage.SetCurrentResolutionType(usefulType);
                    failuresAccessor.ResolveFailure(failureMessage);
                }
            }
        }

        /// <summary>
        /// 处理错误
        /// </summary>
        private void ProcessError(IEnumerable<FailureMessageAccessor> failureMessages, FailuresAccessor failuresAccessor)
        {
            var isNoteworthy = false;
            PreprocessError(failureMessages, failuresAccessor, out isNoteworthy);
            // A noteworthy error clears TryAgain, so the caller continues instead of rolling back;
            // otherwise the failed elements are removed.
            if (isNoteworthy)
                TryAgain = false;
            else
                DeleteFailedElements(failureMessages, failuresAccessor);
        }
    }
}
