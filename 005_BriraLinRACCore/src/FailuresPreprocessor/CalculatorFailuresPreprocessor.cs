/*
 * Replaces the base decision. An empty list returns Continue. Any error-severity message returns
 * ProceedWithCommit at once, with nothing deleted. Otherwise, warnings with one definition id go
 * to ProcessDiameterOrSize, DeleteAllWarnings runs, and the commit proceeds.
 */
namespace BriraLin.RAC.Core.FailuresPreprocessor
{
    using System;
    using System.Collections.Generic;
    using BriraLin.RvtWrapper.Core.DB;
    using System.Linq;
        
    
    public class CalculatorFailuresPreprocessor : BaseFailuresPreprocessor
    {
        public override FailureProcessingResult PreprocessFailures(IFailuresAccessor failuresAccessor)
        {
            IList<IFailureMessageAccessor> failureMessages = failuresAccessor.GetFailureMessages();
   
            
            if (failureMessages.Count == 0)
            {
                return FailureProcessingResult.Continue;
            }

            if(failureMessages.Where(_ => _.GetSeverity().ToString() == "Error").Count() > 0)
            {
                return FailureProcessingResult.ProceedWithCommit;
            }
            // The filter is lazy and is evaluated only when ProcessDiameterOrSize enumerates it,
            // which happens before any message is deleted.
            this.ProcessDiameterOrSize(failureMessages.Where(_ => _.GetFailureDefinitionId().Guid.ToString() == "f6cbaaea-6a09-4225-b3b1-9fbccaa27fb4" && _.GetSeverity().ToString() == "Warning"));
            this.DeleteAllWarnings(failuresAccessor);
            
            return FailureProcessingResult.ProceedWithCommit;
        }

                
        private void ProcessDiameterOrSize(IEnumerable<IFailureMessageAccessor> failureMessages)
        {
            if(failureMessages.Count() == 0)
            {
                return;
            }
            
            return;
        }
        
    }
}
