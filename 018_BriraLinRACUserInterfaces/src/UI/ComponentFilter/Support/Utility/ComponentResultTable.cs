using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// Found instances per component type (a class stands for its type; no class for none). Reading a
    /// type not found yet gives its empty list, kept for later adds.
    /// </summary>
    public class ComponentResultTable
    {
        private readonly Dictionary<ComponentType, List<ModelInstance>> _results = new Dictionary<ComponentType, List<ModelInstance>>();

        public List<ModelInstance> this[ComponentType type]
        {
            get
            {
                List<ModelInstance> list;
                if (!_results.TryGetValue(type, out list))
                    _results[type] = list = new List<ModelInstance>();
                return list;
            }
            set { _results[type] = value; }
        }

        public List<ModelInstance> this[ComponentClass componentClass]
        {
            get { return this[TypeOf(componentClass)]; }
            set { this[TypeOf(componentClass)] = value; }
        }

        public bool ContainsKey(ComponentType type)
        {
            return _results.ContainsKey(type);
        }

        public bool ContainsKey(ComponentClass componentClass)
        {
            return ContainsKey(TypeOf(componentClass));
        }

        public void Clear()
        {
            _results.Clear();
        }

        private static ComponentType TypeOf(ComponentClass componentClass)
        {
            return componentClass == null ? ComponentType.Null : componentClass.TypeId;
        }
    }
}
