using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Core.ComponentManager
{
    /// <summary>
    /// A set of components that intersect one another, under the set's own id.
    /// </summary>
    public class IntersectComponents
    {
        private readonly List<ModelInstance> _components;

        public IntersectComponents(Guid id, IEnumerable<ModelInstance> components)
        {
            Guid = id;
            _components = components == null ? new List<ModelInstance>() : components.ToList();
        }

        public Guid Guid { get; private set; }

        /// <summary>
        /// The set's id (the same value as Guid).
        /// </summary>
        public Guid ElemId
        {
            get { return Guid; }
        }

        /// <summary>
        /// The instance whose intersections these are.
        /// </summary>
        public ModelInstance Instance { get; set; }

        /// <summary>
        /// The intersections found by solids: by the intersecting instances' type and by the solid's
        /// key, each intersecting instance with its solids of intersection.
        /// </summary>
        public IDictionary<ComponentType, IDictionary<Guid, IDictionary<ModelInstance, IList<ISolid>>>> IterSolidsProxiesData
        {
            get { return iterSolidsProxiesData; }
        }

        private readonly IDictionary<ComponentType, IDictionary<Guid, IDictionary<ModelInstance, IList<ISolid>>>> iterSolidsProxiesData
            = new Dictionary<ComponentType, IDictionary<Guid, IDictionary<ModelInstance, IList<ISolid>>>>();

        public IList<ModelInstance> GetAllIntersectComponents()
        {
            return _components.ToList();
        }
    }
}
