/*
 * Reads a component's bill method templates from a template manager and wraps each in a template
 * detail, split by the IsParam flag. Both public methods read through Templates, which turns a
 * null result from the manager into an empty list, so callers then get an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.Upholders
{
    /// <summary>
    /// A component's bill method templates of the project, split into model and parameter templates.
    /// </summary>
    public static class MethodTemplateManagerExtensions
    {
        /// <summary>
        /// Model templates are those whose IsParam is false.
        /// </summary>
        public static IList<MethodTemplateDetail> GetModelMethodTemplates<T>(this IMethodTemplateManager manager, ComponentType type, string qdTemplateId)
        {
            return Templates(manager, type, qdTemplateId).Where(t => !t.IsParam).Select(t => new MethodTemplateDetail(t)).ToList();
        }

        /// <summary>
        /// Parameter templates are those with IsParam set, which the detail manager sets when
        /// saving under the project method.
        /// </summary>
        public static IList<MethodTemplateDetail> GetParamMethodTemplates<T>(this IMethodTemplateManager manager, ComponentType type, string qdTemplateId)
        {
            return Templates(manager, type, qdTemplateId).Where(t => t.IsParam).Select(t => new MethodTemplateDetail(t)).ToList();
        }

        private static IEnumerable<MethodTemplateBase> Templates(IMethodTemplateManager manager, ComponentType type, string qdTemplateId)
        {
            return manager.GetQdMethodTemplate(type, qdTemplateId) ?? new List<Core.DB.MethodOfWork.MethodTemplate.Qd.QdMethodTemplate>();
        }
    }
}
