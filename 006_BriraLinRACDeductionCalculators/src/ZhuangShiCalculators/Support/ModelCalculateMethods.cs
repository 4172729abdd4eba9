using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>The components a component lies in.</summary>
    public static class ModelCalculateMethods
    {
        /// <summary>The component of the type the component lies in (the first of that type meeting it) and what meets that one.</summary>
        public static ParentObject GetParentObj(ModelInstance component, ComponentType type)
        {
            var parent = CurrentModel.GetIntersectComponents(component).FirstOrDefault(c => c.ComponentType == type);
            return new ParentObject(parent);
        }
    }

    /// <summary>A component and its relations: the components meeting it (none without one).</summary>
    public class ParentObject
    {
        public ParentObject(ModelInstance instance)
        {
            Instance = instance;
            Rel = new ParentRelations(instance == null ? new List<ModelInstance>() : CurrentModel.GetIntersectComponents(instance));
        }

        public ModelInstance Instance { get; private set; }
        public ParentRelations Rel { get; private set; }
    }

    public class ParentRelations
    {
        public ParentRelations(IList<ModelInstance> components)
        {
            Component = components;
        }

        public IList<ModelInstance> Component { get; private set; }
    }
}
