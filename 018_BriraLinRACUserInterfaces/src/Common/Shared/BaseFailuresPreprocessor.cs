using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Common.FailuresPreprocessor
{
    /// <summary>
    /// Base of the add-in's failure preprocessors on Revit transactions: by default warnings are
    /// dropped and the commit goes on; errors are left to the subclasses' handling, and the
    /// elements an error names can be deleted.
    /// </summary>
    public class BaseFailuresPreprocessor : IFailuresPreprocessor
    {
        public virtual FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            IList<FailureMessageAccessor> warnings = failuresAccessor.GetFailureMessages(FailureSeverity.Warning);
            if (warnings.Count == 0)
            {
                return FailureProcessingResult.Continue;
            }
            failuresAccessor.DeleteAllWarnings();
            return FailureProcessingResult.ProceedWithCommit;
        }

        /// <summary>
        /// An error is noteworthy when deleting the elements it names cannot clear it (it names
        /// none, or it offers no deletion); such an error is left for the user.
        /// </summary>
        protected virtual void PreprocessError(IEnumerable<FailureMessageAccessor> failureMessages, FailuresAccessor failuresAccessor, out bool isNoteworthy)
        {
            isNoteworthy = failureMessages.Any(m => m.GetFailingElementIds().Count == 0 ||
                                                    !m.HasResolutionOfType(FailureResolutionType.DeleteElements));
        }

        /// <summary>
        /// Deletes the elements the given failures name, each once.
        /// </summary>
        protected virtual void DeleteFailedElements(IEnumerable<FailureMessageAccessor> failureMessages, FailuresAccessor failuresAccessor)
        {
            IList<ElementId> failedIds = failureMessages.SelectMany(m => m.GetFailingElementIds())
                .Where(id => failuresAccessor.GetDocument().GetElement(id) != null)
                .Distinct().ToList();
            if (failedIds.Count > 0)
            {
                failuresAccessor.DeleteElements(failedIds);
            }
        }
    }
}
