/*
 * Presents the bill (QdMethodTemplate) templates of an IMethodTemplateManager through calls that
 * take any MethodTemplateBase, so callers can list, add, remove and reorder templates without
 * knowing the concrete type. Each method tests or casts the template to QdMethodTemplate and
 * passes it to the manager's Qd method.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.MethodProvider
{
    /// <summary>
    /// A component's bill method templates of a template manager, as one list.
    /// </summary>
    public static class MethodTemplateManagerExtensions
    {
        public static IList<MethodTemplateBase> GetMethodTemplateList(this IMethodTemplateManager manager, string componentName, ComponentType componentType)
        {
            // ToList builds a new list, so adding to or removing from the result does not change
            // the manager's templates; only the component type picks the templates.
            return manager.GetQdMethodTemplate(componentType).Cast<MethodTemplateBase>().ToList();
        }

        public static void RemoveMethodTemplate(this IMethodTemplateManager manager, string componentName, ComponentType componentType, MethodTemplateBase template)
        {
            // A template that is not a QdMethodTemplate reaches no manager method, so removing it
            // does nothing; the two move methods below act the same way.
            if (template is QdMethodTemplate qdTemplate)
                manager.RemoveQdMethodTemplate(qdTemplate);
        }

        public static void MoveUpMethodTemplate(this IMethodTemplateManager manager, string componentName, ComponentType componentType, MethodTemplateBase template)
        {
            if (template is QdMethodTemplate qdTemplate)
                manager.MoveUpQdMethodTemplate(qdTemplate);
        }

        public static void MoveDownMethodTemplate(this IMethodTemplateManager manager, string componentName, ComponentType componentType, MethodTemplateBase template)
        {
            if (template is QdMethodTemplate qdTemplate)
                manager.MoveDownQdMethodTemplate(qdTemplate);
        }

        /// <summary>
        /// Adds the template to the component's (named by the component when it names none).
        /// </summary>
        public static void AddMethodTemplate(this IMethodTemplateManager manager, string componentName, ComponentType componentType, MethodTemplateBase template)
        {
            // Templates of any other type are dropped without notice, as the early return shows.
            var qdTemplate = template as QdMethodTemplate;
            if (qdTemplate == null)
                return;
            // This changes the caller's template object itself: a null or empty ComponentName is
            // overwritten before the manager receives it, while a name already set is kept.
            if (string.IsNullOrEmpty(qdTemplate.ComponentName))
                qdTemplate.ComponentName = componentName;
            manager.AddQdMethodTemplate(qdTemplate);
        }
    }
}
