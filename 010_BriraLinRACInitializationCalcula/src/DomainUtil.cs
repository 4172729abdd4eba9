using System;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// The instances of a model (its domain) as a tree of parents and children.
    /// </summary>
    public static class DomainUtil
    {
        /// <summary>
        /// The topmost parent of the instance within the domain: the instance itself when it has
        /// no parent (or none in the domain).
        /// </summary>
        public static ModelInstance FindRoot(IModelComponentManager domain, ModelInstance instance)
        {
            var root = instance;
            while (domain != null && root != null && root.ParentId != Guid.Empty)
            {
                var parent = domain.GetComponentInstance(root.ParentId);
                if (parent == null || parent == instance)
                {
                    break;
                }
                root = parent;
            }
            return root;
        }
    }
}
