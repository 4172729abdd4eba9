using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// The project model being calculated (the model manager's current model), its instances and
    /// which of them intersect; empty when no model is open.
    /// </summary>
    public static class CurrentModel
    {
        public static IRevitModel Model
        {
            get
            {
                var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                return manager == null ? null : manager.CurrentModel;
            }
        }

        /// <summary>
        /// Every model instance of the current model.
        /// </summary>
        public static IList<ModelInstance> Instances
        {
            get
            {
                var model = Model;
                var manager = model == null ? null : model.ModelComponentManager;
                return manager == null ? new List<ModelInstance>() : manager.GetAllComponentInstances() ?? new List<ModelInstance>();
            }
        }

        /// <summary>
        /// The instances that intersect the given one (itself left out).
        /// </summary>
        public static IList<ModelInstance> GetIntersectComponents(ModelInstance instance)
        {
            var model = Model;
            IIntersectComponentManager manager = model == null ? null : model.IntersectComponentManager;
            if (instance == null || manager == null)
            {
                return new List<ModelInstance>();
            }
            return (manager.GetIntersectComponents(instance) ?? new List<ModelInstance>())
                .Where(c => c != null && c.Id != instance.Id).ToList();
        }
    }
}
