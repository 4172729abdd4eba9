/*
 * Failure preprocessor that reacts to a room-not-enclosed warning. It deletes the warning, sets
 * TryAgain and copies FailedIds into a private list. PreprocessFailures then deletes those
 * elements and rolls the transaction back so the caller can retry. All other failures are left to
 * Revit's normal processing.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.Shared;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Modeling.Core;
using BriraLin.RAC.UserInterfaces.Common.FailuresPreprocessor;

namespace BriraLin.RAC.UserInterfaces.UI.JiaoShouJiaCreator.FailureProcessor
{
    public class JiaoShouJiaFailurePreprocessor : BaseFailuresPreprocessor
    {
        /// <summary>
        /// Only the warning handler assigns this, and only ever to true, so once set it stays true
        /// across later calls on this instance.
        /// </summary>
        public bool TryAgain { get; set; }
        /// <summary>
        /// Set by the caller; its ids are the elements deleted on a retry. It must be non-null when
        /// a retry happens, because AddRange is called on it.
        /// </summary>
        public List<ElementId> FailedIds { get; set; }

        private bool _hasUnresolvedWarning;
        private List<ElementId> _offendingElements;


        #region  Implementation of IFailuresPreprocessor
        public override FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            List<FailureMessageAccessor> failures = failuresAccessor.GetFailureMessages().ToList();
            DealWithFailures(failures, failuresAccessor, out _hasUnresolvedWarning);
            if (TryAgain && _offendingElements.NotEmpty())
            {
                // _offendingElements is a copy of FailedIds, so only ids not already held are
                // appended, and the clear below leaves FailedIds intact.
                FailedIds.AddRange(_offendingElements.Where(id => !FailedIds.Contains(id)).ToList());
                // Deleting the elements and returning ProceedWithRollBack undoes the transaction.
                // Clearing the list stops the same ids being deleted again on a later pass.
                failuresAccessor.DeleteElements(_offendingElements);
                _offendingElements.Clear();
                return FailureProcessingResult.ProceedWithRollBack;
            }
            return FailureProcessingResult.Continue;
        }
        #endregion

        private void DealWithFailures(IEnumerable<FailureMessageAccessor> failures, FailuresAccessor failuresAccessor, out bool hasUnresolvedWarning)
        {
            hasUnresolvedWarning = false;
            DealWithDescrutionWarning(failures, failuresAccessor);
        }
        private void DealWithDescrutionWarning(IEnumerable<FailureMessageAccessor> failures, FailuresAccessor failuresAccessor)
        {
            failures.ForEach(e =>
                                 {
                                     FailureSeverity failureSeverity = e.GetSeverity();
                                     switch (failureSeverity)
                                     {
                                         case FailureSeverity.Warning:
                                             {
                                                 // Only the room-not-enclosed warning is acted on;
                                                 // other warnings and all errors fall through
                                                 // untouched.
                                                 if (e.GetFailureDefinitionId() == BuiltInFailures.InaccurateFailures.RoomNotEnclosed)
                                                 {
                                                     var removedElementlist = FailedIds;
                                                     if (removedElementlist != null)
                                                     {
                                                         // This is a copy, so clearing it later leaves
                                                         // FailedIds unchanged. If FailedIds is null, the
                                                         // list keeps its previous value.
                                                         _offendingElements = new List<ElementId>(removedElementlist);
                                                     }
                                                     failuresAccessor.DeleteWarning(e);

                                                     TryAgain = true;
                                                 }
                                                 break;
                                             }
                                     }
                                 });
        }
    }
}
