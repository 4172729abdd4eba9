using System;
using BriraLin.Framework.Database;

namespace BriraLin.RAC.Core.Core.RevitModel
{
    /// <summary>
    /// Another product's project rule store, which reloads its rules from its project database after an
    /// import. This product keeps a project's rules in its model (IRevitModel's rule managers), saved whole
    /// with the project file: there is nothing to reload.
    /// </summary>
    public class ProjectRuleStore
    {
        public static readonly ProjectRuleStore Instance = new ProjectRuleStore();

        public void ReLoad()
        {
        }
    }

    /// <summary>
    /// Another product's access to its project databases. This product's open project has no database of
    /// its own (its data is its model's, written to the project file when saved): no session to open.
    /// </summary>
    public class ProjectDbAccess
    {
        public static readonly ProjectDbAccess Instance = new ProjectDbAccess();

        public IDbOperator Connect(Guid projectId, bool useTransaction)
        {
            return null;
        }
    }
}
