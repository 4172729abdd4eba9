/*
 * Failure preprocessor that deletes elements named in error messages. On each call it scans the
 * error messages. When a failing element's category name is one of the two listed names, it
 * deletes the message's main failing element, records it in deletedElementIds and sets TryAgain.
 * Recorded elements that fail again in a later call are deleted and removed from the record. One
 * instance keeps deletedElementIds between calls, so a pass depends on what earlier passes
 * removed.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

using BriraLin.RAC.UserInterfaces.Common.FailuresPreprocessor;

#endregion

#pragma warning disable 1591

#pragma warning disable 1587



namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands.AreaBoundaryBaseCommands
{
    public class BoundaryLinesPreprocessor : BaseFailuresPreprocessor
    {
        /// <summary>
        /// Decides whether DeleteUnrelatedWarnings exposes the deleted ids through FailedIds or
        /// sets FailedIds to null.
        /// </summary>
        private Boolean keepFailedIds = false;
        /// <summary>
        /// 是否需要重试
        /// </summary>
        public Boolean TryAgain { get; set; }

        private List<ElementId> deletedElementIds = new List<ElementId>();
        public List<ElementId> FailedIds { get; set; }

        /// <summary>
        /// Always returns Continue; TryAgain is overwritten on every call with this pass's result.
        /// </summary>
        public override FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            Boolean tryAgain;
            IEnumerable<FailureMessageAccessor> failureMessages = failuresAccessor.GetFailureMessages();
            this.DeleteFailingElements(failureMessages, failuresAccessor, out tryAgain);
            TryAgain = tryAgain;

            return FailureProcessingResult.Continue;
        }

        private void DeleteFailingElements(IEnumerable<FailureMessageAccessor> failureMessages, FailuresAccessor failuresAccessor, out Boolean tryAgain)
        {
            tryAgain = false;
            foreach (FailureMessageAccessor failureMessageAccessor in failureMessages)
            {
                List<ElementId> failingElementIds = failureMessageAccessor.GetFailingElementIds().ToList();
                // Only errors are examined; warnings and other severities are left untouched.
                if (failureMessageAccessor.GetSeverity() == FailureSeverity.Error)
                {
                    IEnumerable<Element> failingElements = from id in failingElementIds
                                                      select failuresAccessor.GetDocument().GetElement(id);
                    Boolean removeFailingElement = false;
                    foreach (Element failingElement in failingElements)
                    {
                        // One matching element in a message is enough to delete that message's
                        // main failing element below, rather than each listed element.
                        if (failingElement.GetBimCategory().Name == "墙" || failingElement.GetBimCategory().Name == "地面")
                        {
                            removeFailingElement = true;
                        }
                        else
                        {
                            // A non-matching element is deleted only if an earlier pass already
                            // deleted and recorded it; it is then dropped from the record.
                            if (this.deletedElementIds.Contains(failingElement.Id))
                            {
                                failuresAccessor.DeleteElement(failingElement.Id);
                                this.deletedElementIds.Remove(failingElement.Id);
                            }
                        }
                    }
                    if (removeFailingElement)
                    {
                        // The id comes from GetFailingElementId, the message's single failing
                        // element, and the same id is recorded.
                        failuresAccessor.DeleteElement(failureMessageAccessor.GetFailingElementId());
                        this.deletedElementIds.Add(failureMessageAccessor.GetFailingElementId());
                        tryAgain = true;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes each message's warning unless its failing element was deleted by this
        /// preprocessor, then sets FailedIds according to keepFailedIds.
        /// </summary>
        private void DeleteUnrelatedWarnings(IEnumerable<FailureMessageAccessor> failureMessages, FailuresAccessor failuresAccessor)
        {
            foreach (FailureMessageAccessor failureMessageAccessor in failureMessages)
            {
                if (!this.deletedElementIds.Contains(failureMessageAccessor.GetFailingElementId()))
                {
                    failuresAccessor.DeleteWarning(failureMessageAccessor);
                }
            }
            if (this.keepFailedIds)
            {
                this.FailedIds = this.deletedElementIds;
            }
            else
            {
                this.FailedIds = null;
            }
        }
    }
}

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands.AreaBoundaryBaseCommands
{
    /// <summary>
    /// Extension used by the preprocessor's category-name test; it returns the element's Category
    /// unchanged.
    /// </summary>
    public static class BoundaryElementExtensions
    {
        /// <summary>
        /// The element's category as the host names it.
        /// </summary>
        public static Category GetBimCategory(this Element element)
        {
            return element.Category;
        }
    }
}
