using System;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Impl
{
    /// <summary>
    /// A project model's components and their managers, as the managers reach them: by the manager's
    /// kind, and by id among the model's and the table's.
    /// </summary>
    public static class RevitModelComponents
    {
        /// <summary>
        /// The model's component manager of this kind (its model or its table components'), or null.
        /// </summary>
        public static T GetComponentManager<T>(this IRevitModel model) where T : class
        {
            return (model.ModelComponentManager as T) ?? (model.TableComponentManager as T);
        }

        /// <summary>
        /// The model's component instance of this id, a model or a table one; null when it has none.
        /// </summary>
        public static ComponentInstance GetComponent(this IRevitModel model, Guid id)
        {
            return (ComponentInstance)model.ModelComponentManager.GetComponentInstance(id) ?? model.TableComponentManager.GetComponentInstance(id);
        }

        public static T GetComponent<T>(this IRevitModel model, Guid id) where T : ComponentInstance
        {
            return GetComponent(model, id) as T;
        }

        /// <summary>
        /// The model's component define of this id, a model or a table one, as T; null when it has none.
        /// </summary>
        public static T GetDefine<T>(this IRevitModel model, Guid id) where T : ComponentDefine
        {
            return ((ComponentDefine)model.ModelComponentManager.GetComponentDefine(id) ?? model.TableComponentManager.GetComponentDefine(id)) as T;
        }
    }
}
