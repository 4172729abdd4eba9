using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators
{
    /// <summary>
    /// An instance's relations in the model (its parts, the components meeting it) and its named
    /// values as parameters, as the stair and wall-finish deductions ask for them.
    /// </summary>
    public static class ModelInstanceRelations
    {
        /// <summary>The parts of the component (the model's instances whose parent it is).</summary>
        public static IList<ModelInstance> GetComponentsInMainComponent(this ModelInstance instance)
        {
            return instance == null ? new List<ModelInstance>() : CurrentModel.Instances.Where(i => i.ParentId == instance.Id).ToList();
        }

        /// <summary>The components meeting the instance in the given model (none without a model).</summary>
        public static List<ModelInstance> GetAdjoinningModels(this ModelInstance instance, IRevitModel session)
        {
            var manager = session == null ? null : session.IntersectComponentManager;
            if (instance == null || manager == null)
            {
                return new List<ModelInstance>();
            }
            return (manager.GetIntersectComponents(instance) ?? new List<ModelInstance>()).Where(c => c != null && c.Id != instance.Id).ToList();
        }

        /// <summary>Whether the instance has a value of that name.</summary>
        public static bool ParameterExists(this ModelInstance instance, string name)
        {
            return instance.GetNamedValue(name) != null;
        }

        /// <summary>The instance's value of that name as a parameter.</summary>
        public static IList<InstanceParameter> GetParameterValue(this ModelInstance instance, string name)
        {
            return new List<InstanceParameter> { new InstanceParameter(name, Convert.ToString(instance.GetNamedValue(name), System.Globalization.CultureInfo.InvariantCulture)) };
        }
    }
}
