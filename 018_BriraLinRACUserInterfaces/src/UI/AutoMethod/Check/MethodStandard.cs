using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// The method standard (做法方案) the automatic method works by: the bill and quota method templates in
    /// use.
    /// </summary>
    public class MethodStandard
    {
        public MethodStandard(string name, IMethodTemplateManager templates)
        {
            Name = name;
            Templates = templates;
        }

        public string Name { get; private set; }

        public IMethodTemplateManager Templates { get; private set; }
    }

    /// <summary>
    /// The method standard of the current project model.
    /// </summary>
    public class MethodStandardModel
    {
        /// <summary>
        /// The project model's own templates when it has any, else the rule database's; null when no
        /// project is open or neither holds a template.
        /// </summary>
        public MethodStandard GetMethodStandard()
        {
            var model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            if (model == null)
            {
                return null;
            }
            if (HasTemplates(model.MethodTemplateManager))
            {
                return new MethodStandard("工程做法模板", model.MethodTemplateManager);
            }
            var ruleTemplates = MefContainer.Container.GetExportedValue<ICalDbDataManager>().MethodTemplateManager;
            return HasTemplates(ruleTemplates) ? new MethodStandard("规则库做法模板", ruleTemplates) : null;
        }

        private static bool HasTemplates(IMethodTemplateManager templates)
        {
            return templates != null && (templates.GetAllQdMethodTemplates().Any() || templates.GetAllDeMethodTemplates().Any());
        }
    }

    /// <summary>
    /// Makes the models of the project's data.
    /// </summary>
    public class DataContextManager
    {
        private static readonly DataContextManager instance = new DataContextManager();

        public static DataContextManager Instance
        {
            get { return instance; }
        }

        public MethodStandardModel CreateMethodStandardModelInstance()
        {
            return new MethodStandardModel();
        }
    }
}
