using System.Collections.Generic;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Services
{
    /// <summary>
    /// A method (做法) as the method selection keeps it for a component type: its template.
    /// </summary>
    public interface IMethodTemplate
    {
        /// <summary>
        /// The template's id (0: a template of no library, not kept).
        /// </summary>
        int ID { get; }

        MethodTemplateBase Template { get; }
    }

    /// <summary>
    /// The methods of a component type (its component class's name), in their order.
    /// </summary>
    public class ComponentTypeMethodMapping
    {
        public ComponentTypeMethodMapping(string componentName, IMethodTemplate[] methods)
        {
            ComponentName = componentName;
            Methods = methods;
        }

        public string ComponentName { get; private set; }

        public IMethodTemplate[] Methods { get; private set; }
    }

    /// <summary>
    /// The values a method keeps besides its items: its description and its judge condition.
    /// </summary>
    public class StorageDataValue
    {
        public string Description { get; set; }

        public string JudgeCondition { get; set; }
    }

    /// <summary>
    /// A method's place in its component type's list (the larger, the higher).
    /// </summary>
    public class MethodPreview
    {
        public int MethodOrder { get; set; }
    }

    /// <summary>
    /// The method lists of the component types last confirmed, until they are kept in the project.
    /// </summary>
    public class MethodContainer
    {
        private readonly List<ComponentTypeMethodMapping> mappings = new List<ComponentTypeMethodMapping>();

        public IList<ComponentTypeMethodMapping> Mappings
        {
            get { return mappings; }
        }

        public void ClearMethodInstanceData()
        {
            mappings.Clear();
        }
    }
}
