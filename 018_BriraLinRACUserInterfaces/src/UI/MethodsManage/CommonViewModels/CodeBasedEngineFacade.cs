using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    /// <summary>
    /// The method manager's components over the project's component groups and the current project's bill method templates.
    /// </summary>
    public static class CodeBasedEngineFacade
    {
        private static T Get<T>() where T : class
        {
            var container = MefContainer.Container;
            return container == null ? null : container.GetExportedValueOrDefault<T>();
        }

        /// <summary>
        /// One component for each component group (in its show order), holding a component for each enabled
        /// component class of it; none when no component groups are loaded.
        /// </summary>
        public static IList<MethodComponent> GetModelRootComponents()
        {
            var roots = new List<MethodComponent>();
            var groupManager = Get<IComponentGroupManager>();
            if (groupManager == null)
                return roots;
            foreach (var group in groupManager.Groups.Values.OrderBy(g => g.ShowOrder))
            {
                var root = new MethodComponent { Name = group.GroupName, ComponentType = ComponentType.Model };
                IList<Core.DB.Component.ComponentClass> classes;
                if (groupManager.ComponentClasses.TryGetValue(group.GroupId, out classes))
                {
                    foreach (var componentClass in classes.Where(c => c.Enable).OrderBy(c => c.OrderIndex))
                    {
                        root.Children.Add(new MethodComponent
                        {
                            Name = componentClass.Name,
                            Code = ((int)componentClass.TypeId).ToString(),
                            Type = componentClass.TypeId,
                            ComponentType = ComponentType.Model,
                            Parent = root,
                            UpholdName = GetTemplates(componentClass.TypeId).Select(t => t.QdDbName).FirstOrDefault(n => !string.IsNullOrEmpty(n))
                        });
                    }
                }
                roots.Add(root);
            }
            return roots;
        }

        /// <summary>
        /// The current project's method templates (none without a project).
        /// </summary>
        public static IMethodTemplateManager GetMethodTemplateManager()
        {
            var models = Get<IRevitModelManager>();
            return models == null || models.CurrentModel == null ? null : models.CurrentModel.MethodTemplateManager;
        }

        private static IList<QdMethodTemplate> GetTemplates(ComponentType type)
        {
            var templateManager = GetMethodTemplateManager();
            return (templateManager == null ? null : templateManager.GetQdMethodTemplate(type)) ?? new List<QdMethodTemplate>();
        }

        /// <summary>
        /// All the current project's bill method templates.
        /// </summary>
        public static IList<QdMethodTemplate> GetAllConstructMethods()
        {
            var templateManager = GetMethodTemplateManager();
            return (templateManager == null ? null : templateManager.GetAllQdMethodTemplates()) ?? new List<QdMethodTemplate>();
        }

        /// <summary>
        /// The component's setting as its bill method templates hold it: all enabled, the default one named.
        /// </summary>
        internal static ConstructMethod LoadMethodSetting(MethodComponent component)
        {
            var setting = new ConstructMethod();
            var defaultTemplate = GetTemplates(component.Type).FirstOrDefault(t => t.IsDefault);
            if (defaultTemplate != null)
                setting.DefaultConstructMethod = defaultTemplate.Name;
            return setting;
        }

        /// <summary>
        /// Marks the component's default template as its bill method templates' default.
        /// </summary>
        public static void SaveMethodSetting(MethodComponent component)
        {
            var defaultName = component.GetMethodSetting().GetDefaultMethod();
            foreach (var template in GetTemplates(component.Type))
                template.IsDefault = template.Name == defaultName;
        }
    }
}
