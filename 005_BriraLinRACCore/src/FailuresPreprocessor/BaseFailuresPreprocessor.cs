/*
 * Decides how a transaction's failure messages are handled. If there are no messages, or none is a
 * warning, processing continues unchanged. Only when every message is a warning with one specific
 * failure definition id does it call DeleteAllWarnings and return ProceedWithCommit.
 * DeleteAllWarnings is public and is also called by derived preprocessors after their own checks.
 */
namespace BriraLin.RAC.Core.FailuresPreprocessor
{
    using System;
    using System.Collections.Generic;
    using BriraLin.RvtWrapper.Core.DB;
    using System.Linq;
    
    public class BaseFailuresPreprocessor : IFailuresPreprocessor
    {
        public virtual FailureProcessingResult PreprocessFailures(IFailuresAccessor failuresAccessor)
        {
            IList<IFailureMessageAccessor> failureMessages = failuresAccessor.GetFailureMessages();
            
            if (failureMessages.Count == 0)
            {
                return FailureProcessingResult.Continue;
            }
            
            // Severity is compared by the enum value's name text, so only the member named Warning
            // matches.
            IList<IFailureMessageAccessor> source = failureMessages
                .Where<IFailureMessageAccessor>(_ => _.GetSeverity().ToString() == "Warning")
                .ToList<IFailureMessageAccessor>();

            if (source.Count == 0)
            {
                return FailureProcessingResult.Continue;
            }
            
            // Collects every message that blocks the commit path: any message that is not a
            // warning, and any warning whose definition id differs from the one tolerated id. A
            // single match returns Continue.
            IEnumerable<IFailureMessageAccessor> source1 = failureMessages.Where<IFailureMessageAccessor>(
                delegate(IFailureMessageAccessor _)
                {
                    if (_.GetSeverity().ToString() != "Warning")
                    {
                        return true;
                    }
                    
                    IFailureDefinitionId failureDefinitionId = _.GetFailureDefinitionId();
                    return failureDefinitionId.Guid.ToString() != "e861ca4e-a094-415d-a03a-4b4f020ad31f";
                });
            
            if (source1.Count<IFailureMessageAccessor>() > 0)
            {
                return FailureProcessingResult.Continue;
            }
            
            this.DeleteAllWarnings(failuresAccessor);
            return FailureProcessingResult.ProceedWithCommit;
        }

        /// <summary>
        /// Passes each message whose definition id differs from the tolerated id to DeleteWarning,
        /// whatever its severity. Messages with that id are kept.
        /// </summary>
        public void DeleteAllWarnings(IFailuresAccessor failuresAccessor)
        {
            IList<IFailureMessageAccessor> failureMessages = failuresAccessor.GetFailureMessages();
            
            // With an empty list the loop is skipped and nothing is deleted.
            if (failureMessages.Count != 0)
            {
                foreach (IFailureMessageAccessor iFailureMessageAccessor in failureMessages)
                {
                    IFailureDefinitionId failureDefinitionId = iFailureMessageAccessor.GetFailureDefinitionId();
                    if (failureDefinitionId.Guid.ToString() == "e861ca4e-a094-415d-a03a-4b4f020ad31f")
                    {
                        continue;
                    }
                    
                    failuresAccessor.DeleteWarning(iFailureMessageAccessor);
                }
            }
        }

    }
}
