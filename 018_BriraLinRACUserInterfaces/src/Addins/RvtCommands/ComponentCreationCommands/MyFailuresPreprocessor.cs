/*
 * Failures preprocessor for the family-loading transaction. If that transaction raises no
 * failures, Revit carries on as usual. When every message is an add-in-raised
 * DimensionMutuallyConstrained overlap, the overlaps that list no valid element ids are deleted,
 * the rest are resolved, and the commit proceeds. If any other kind of failure is present, it
 * returns Continue and leaves all messages untouched.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.UserInterfaces.Common.FailuresPreprocessor;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands
{
    public class MyFailuresPreprocessor : BaseFailuresPreprocessor
    {
        public override FailureProcessingResult PreprocessFailures
            (FailuresAccessor failuresAccessor)
        {
            var failures = failuresAccessor.GetFailureMessages();

            if (failures.Count == 0)
            {
                // FailureProcessingResult.Continue is used to notify Revit 
                // that nothing has been done and error handling should continue as usual.
                return FailureProcessingResult.Continue;
            }
            bool criticalErrors;
            // Classification and cleanup happen in this single call; cleanup runs only when
            // criticalErrors comes back false.
            BadCurvesErrors(failures, failuresAccessor, out criticalErrors);

            var rstResult = (criticalErrors) ?
                FailureProcessingResult.Continue : FailureProcessingResult.ProceedWithCommit;

            return rstResult;
        }

        /// <summary>
        /// Removes dimension overlap warnings; any other failure is reported as critical.
        /// </summary>
        /// <param name="failures"></param>
        /// <param name="failuresAccessor"></param>
        /// <param name="criticalErrors"></param>
        private void BadCurvesErrors(IEnumerable<FailureMessageAccessor> failures,
            FailuresAccessor failuresAccessor, out bool criticalErrors)
        {
            bool isAddinOverlap;
            bool hasValidAdditionalId = false;
            criticalErrors = false;
            var containsWarnings = new List<FailureMessageAccessor>();
            var duplicateWarnings = new List<FailureMessageAccessor>();
            foreach (var warning in failures)
            {
                isAddinOverlap = failuresAccessor.IsFailureAddin(warning) &&
                               warning.GetFailureDefinitionId() ==
                               BuiltInFailures.OverlapFailures.DimensionMutuallyConstrained;

                // Set hasValidAdditionalId to true when at least one additional id's string form
                // is not "-1"; it is reset for each message.
                var aditionalDataList = warning.GetAdditionalElementIds();
                if (aditionalDataList.Count == 0)
                {
                    hasValidAdditionalId = false;
                }
                else
                {
                    hasValidAdditionalId = false;
                    foreach (string name in aditionalDataList.Select(x => x.ToString()))
                    {
                        if (name != "-1")
                        {
                            hasValidAdditionalId = true;
                        }
                    }
                }

                // Overlaps that list real elements go to be resolved, and overlaps that list none
                // go to be deleted.
                if (isAddinOverlap)
                {
                    if (hasValidAdditionalId)
                    {
                        containsWarnings.Add(warning);
                    }
                    else
                    {
                        duplicateWarnings.Add(warning);
                    }
                }
                else //other failure types
                {
                    // Once set, this flag stays true for the rest of the loop and blocks all
                    // cleanup.
                    criticalErrors = true;
                }
            }
            // A mixed batch is left whole: no warning is deleted or resolved if any non-overlap
            // failure was seen.
            if (!(criticalErrors))
            {
                foreach (var item in duplicateWarnings)
                {
                    failuresAccessor.DeleteWarning(item);
                }
                // Error-severity messages are resolved first, then warning-severity ones, each in
                // its own call.
                failuresAccessor.ResolveFailures(
                    containsWarnings.Where(warn =>
                        warn.GetSeverity() == FailureSeverity.Error).ToList());
                failuresAccessor.ResolveFailures(
                    containsWarnings.Where(warn =>
                        warn.GetSeverity() == FailureSeverity.Warning).ToList());
            }
        }
    }
}
