using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;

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

        public IList<ModelInstance> GetAllIntersectComponents()
        {
            return _components.ToList();
        }
    }
}
