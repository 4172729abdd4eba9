using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Provider;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// The components under a component (a model component's children), found by their code (their define's).
    /// </summary>
    public class ComponentSets
    {
        private readonly ComponentInstance _owner;

        public ComponentSets(ComponentInstance owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// The children of the type whose code is the code given, from the provider (this product's components
        /// all come from the model's library); deep takes in the children's children too.
        /// </summary>
        public IList<ComponentInstance> FindChildrenByCode(string provider, string code, ComponentType type, bool deep = true)
        {
            if (provider != ComponentInstanceProviderItem.PROVIDER_LIBRARY)
            {
                return new List<ComponentInstance>();
            }
            var found = deep ? Descendants(_owner) : Children(_owner);
            return found.Where(c => c.ComponentDef != null && c.ComponentDef.TypeId == type && c.ComponentDef.Code == code).ToList();
        }

        /// <summary>
        /// The first component under this one (or this one, with includeSelf) whose code is the code given;
        /// null when none is.
        /// </summary>
        public ComponentInstance FindDescendantByCode(string code, bool includeSelf)
        {
            var candidates = includeSelf ? new[] { _owner }.Concat(Descendants(_owner)) : Descendants(_owner);
            return candidates.FirstOrDefault(c => c.ComponentDef != null && c.ComponentDef.Code == code);
        }

        private static IEnumerable<ComponentInstance> Children(ComponentInstance component)
        {
            var model = component as ModelInstance;
            return model == null || model.Children == null ? Enumerable.Empty<ComponentInstance>() : model.Children;
        }

        private static IEnumerable<ComponentInstance> Descendants(ComponentInstance component)
        {
            foreach (var child in Children(component))
            {
                yield return child;
                foreach (var grandchild in Descendants(child))
                {
                    yield return grandchild;
                }
            }
        }
    }

    /// <summary>
    /// A component's property items by their name (a model component has those it has a value for).
    /// </summary>
    public class ComponentPropertyItems
    {
        private readonly ComponentInstance _owner;

        public ComponentPropertyItems(ComponentInstance owner)
        {
            _owner = owner;
        }

        public bool TryGetPropertyItem(string name, out PropertyItem item)
        {
            var model = _owner as ModelInstance;
            item = model != null && model.GetPropertyValue<object>(name, null) != null ? new PropertyItem(name) { Name = name } : null;
            return item != null;
        }
    }
}
