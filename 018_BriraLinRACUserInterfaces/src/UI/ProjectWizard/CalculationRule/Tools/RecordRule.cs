using System;
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Tools
{
    /// <summary>
    /// The rule files a project uses, signed to the project they were recorded for.
    /// </summary>
    public class RecordRule
    {
        private static readonly IDictionary<Guid, IList<string>> signed = new Dictionary<Guid, IList<string>>();

        public RecordRule()
        {
            ParamRuleFiles = new List<string>();
        }

        public IList<string> ParamRuleFiles { get; private set; }

        /// <summary>
        /// Records the files as the project's (the last record of a project holds).
        /// </summary>
        public void SignProjectInfo(Guid projectId)
        {
            signed[projectId] = new List<string>(ParamRuleFiles);
        }
    }
}
