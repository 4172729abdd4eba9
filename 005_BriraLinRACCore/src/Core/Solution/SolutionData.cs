using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Project;
using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;

namespace BriraLin.RAC.Core.Core.Solution
{
    /// <summary>
    /// A relation of a parameter code to a component type code (the standard's) or a define code.
    /// </summary>
    public class CompParaCodeRelation
    {
        public int ParaCode { get; set; }

        public string CompTypeCode { get; set; }

        public string DefineCode { get; set; }
    }

    /// <summary>
    /// The elements selected in the view, as the commands hand them on.
    /// </summary>
    public class ViewCommand
    {
        private readonly IList<object> selected = new List<object>();

        public IList<object> GetSelElements()
        {
            return selected;
        }
    }

    /// <summary>
    /// A project model seen as a project: its parameters are its structure settings.
    /// </summary>
    public class ModelProject : IProject
    {
        public ModelProject(IRevitModel model)
        {
            var settings = model.ProjStructureSetMgr;
            ProjectParameters = settings.ProjectTclSettings.Cast<ProjectStructureSetting>().Concat(settings.ProjectQtclSettings)
                .Concat(settings.ProjectKzdjSettings).Concat(settings.ProjectJdffSettings).Concat(settings.ProjectJglxSettings).ToList();
        }

        public List<ProjectStructureSetting> ProjectParameters { get; private set; }
    }

    /// <summary>
    /// What the property adapters look up through the model manager: component classes and construct
    /// types by type, and the current project.
    /// </summary>
    public static class RevitModelManagerSolution
    {
        /// <summary>
        /// The component class of the type of this number; null when there is none.
        /// </summary>
        public static ComponentClass GetComponentType(this IRevitModelManager manager, int typeNumber)
        {
            return Groups().GetComponent((ComponentType)typeNumber);
        }

        /// <summary>
        /// The first construct type of the component type; null when it has none.
        /// </summary>
        public static ConstructType FindComponentType(this IRevitModelManager manager, ComponentType type)
        {
            var constructTypes = Groups().GetConstructTypes(type);
            return constructTypes == null ? null : constructTypes.FirstOrDefault();
        }

        /// <summary>
        /// The current model as a project.
        /// </summary>
        public static IProject GetProjectInfo(this IRevitModelManager manager)
        {
            return new ModelProject(manager.CurrentModel);
        }

        private static IComponentGroupManager Groups()
        {
            return MefContainer.Container.GetExportedValue<IComponentGroupManager>();
        }
    }
}
