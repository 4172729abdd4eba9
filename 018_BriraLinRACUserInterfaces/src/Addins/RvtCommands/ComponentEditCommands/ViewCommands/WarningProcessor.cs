using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
    /// <summary>
    /// Lets a view command's transaction go through its warnings: the warnings named (all, when
    /// none are named) are deleted; errors roll the transaction back when asked, else go on to
    /// Revit.
    /// </summary>
    public class WarningProcessor : IFailuresPreprocessor
    {
        private readonly ICollection<FailureDefinitionId> warnings;
        private readonly ICollection<FailureDefinitionId> errors;
        private readonly bool rollBackOnError;

        public WarningProcessor(ICollection<FailureDefinitionId> warnings, ICollection<FailureDefinitionId> errors, bool rollBackOnError)
        {
            this.warnings = warnings;
            this.errors = errors;
            this.rollBackOnError = rollBackOnError;
        }

        public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            foreach (var failure in failuresAccessor.GetFailureMessages(FailureSeverity.Warning).ToList())
            {
                if (this.warnings == null || this.warnings.Contains(failure.GetFailureDefinitionId()))
                {
                    failuresAccessor.DeleteWarning(failure);
                }
            }
            var hasError = failuresAccessor.GetFailureMessages(FailureSeverity.Error)
                .Any(f => this.errors == null || this.errors.Contains(f.GetFailureDefinitionId()));
            return hasError && this.rollBackOnError ? FailureProcessingResult.ProceedWithRollBack : FailureProcessingResult.Continue;
        }
    }
}
