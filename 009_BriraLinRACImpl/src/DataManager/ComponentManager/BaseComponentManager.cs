/*
 * Generic store for one kind of component, holding defines and instances in two dictionaries keyed
 * by their Guid Id. Each add, remove and clear raises its event after the dictionary has changed.
 * Queries filter the dictionary values with LINQ and return new lists, so callers can change the
 * results without touching the store. Removing a define leaves its instances stored and returns
 * them, so the caller decides what happens to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;

namespace BriraLin.RAC.Impl.DataManager.ComponentManager
{
    /// <summary>
    /// The defines and instances of one kind of component in a project, by id, in the order added.
    /// </summary>
    public abstract class BaseComponentManager<TDefine, TInstance> : IComponentManager<TDefine, TInstance>
        where TDefine : ComponentDefine
        where TInstance : ComponentInstance
    {
        /// <summary>
        /// Keyed by define.Id, and an add with an existing Id replaces the stored define.
        /// </summary>
        protected readonly IDictionary<Guid, TDefine> Defines = new Dictionary<Guid, TDefine>();
        protected readonly IDictionary<Guid, TInstance> Instances = new Dictionary<Guid, TInstance>();

        /// <summary>
        /// The events run synchronously on the calling thread once the store has been updated, so
        /// handlers see the new contents.
        /// </summary>
        public event EventHandler<ComponentDefineEventArgs<TDefine>> ComponentDefineRemoved;
        public event EventHandler<ComponentInstanceEventArgs<TInstance>> ComponentInstanceRemoved;
        public event EventHandler<ComponentDefineEventArgs<TDefine>> ComponentDefineAdded;
        public event EventHandler<ComponentInstanceEventArgs<TInstance>> ComponentInstanceAdded;
        public event EventHandler<EventArgs> ComponentCleared;

        /// <summary>
        /// Called when layers of the project change; the defines keep their layer ids.
        /// </summary>
        protected virtual void LayerModified(object sender, LayerModifiedEventArgs e)
        {
        }

        public void AddComponentDefine(TDefine define)
        {
            // ComponentDefineAdded is raised even when this replaces a define with the same Id.
            Defines[define.Id] = define;
            ComponentDefineAdded?.Invoke(this, new ComponentDefineEventArgs<TDefine> { ComponentDefine = define });
        }

        public IEnumerable<TInstance> RemoveComponentDefine(TDefine define)
        {
            // Instances are matched by ComponentDef.Id before the removal and stay in Instances.
            // The Removed event fires even if the define was never stored.
            var instances = GetComponentInstances(define);
            Defines.Remove(define.Id);
            ComponentDefineRemoved?.Invoke(this, new ComponentDefineEventArgs<TDefine> { ComponentDefine = define });
            return instances;
        }

        public TDefine GetComponentDefine(Guid defId)
        {
            TDefine define;
            return Defines.TryGetValue(defId, out define) ? define : null;
        }

        public TDefine GetComponentDefine(Guid layerId, string name)
        {
            // If several defines share the layer and name, which one is returned depends on
            // dictionary enumeration.
            return Defines.Values.FirstOrDefault(d => d.LayerId == layerId && d.Name == name);
        }

        public IList<TDefine> GetComponentDefines(Guid layerId, ComponentType componentType)
        {
            return Defines.Values.Where(d => d.LayerId == layerId && d.TypeId == componentType).ToList();
        }

        public IDictionary<ComponentType, IList<TDefine>> GetLayerComponentDefines(Guid layerId)
        {
            // Only component types with at least one define in the layer become keys. For example,
            // two beam defines and one column define give keys Beam→2 and Column→1.
            return Defines.Values.Where(d => d.LayerId == layerId)
                .GroupBy(d => d.TypeId)
                .ToDictionary(g => g.Key, g => (IList<TDefine>)g.ToList());
        }

        public IList<TDefine> GetComponentDefines(ComponentType componentType)
        {
            return Defines.Values.Where(d => d.TypeId == componentType).ToList();
        }

        public IList<TDefine> GetAllComponentDefines()
        {
            return Defines.Values.ToList();
        }

        public int GetComponentDefineCount()
        {
            return Defines.Count;
        }

        public void ModifyDefineType(TDefine define, ComponentType type)
        {
            // Changes the object in place: no event is raised, and the define stays under the same
            // Id key.
            define.TypeId = type;
        }

        public void AddComponentInstance(TInstance instance)
        {
            Instances[instance.Id] = instance;
            ComponentInstanceAdded?.Invoke(this, new ComponentInstanceEventArgs<TInstance> { ComponentInstance = instance });
        }

        public void RemoveComponentInstance(TInstance instance)
        {
            // ComponentInstanceRemoved is raised only when an instance with that Id was actually
            // stored.
            if (Instances.Remove(instance.Id))
                ComponentInstanceRemoved?.Invoke(this, new ComponentInstanceEventArgs<TInstance> { ComponentInstance = instance });
        }

        public TInstance GetComponentInstance(Guid instId)
        {
            TInstance instance;
            return Instances.TryGetValue(instId, out instance) ? instance : null;
        }

        public IList<TInstance> GetComponentInstances(ComponentDefine define)
        {
            // An instance whose ComponentDef is null never matches this query or the two queries
            // below.
            return Instances.Values.Where(i => i.ComponentDef != null && i.ComponentDef.Id == define.Id).ToList();
        }

        public IList<TInstance> GetComponentInstances(ComponentType componentType)
        {
            return Instances.Values.Where(i => i.ComponentDef != null && i.ComponentDef.TypeId == componentType).ToList();
        }

        public IList<TInstance> GetComponentInstances(Guid defId, ComponentType componentType)
        {
            return Instances.Values.Where(i => i.ComponentDef != null && i.ComponentDef.Id == defId && i.ComponentDef.TypeId == componentType).ToList();
        }

        public IList<TInstance> GetAllComponentInstances()
        {
            return Instances.Values.ToList();
        }

        public int GetComponentInstanceCount()
        {
            return Instances.Count;
        }

        public virtual void Clear()
        {
            // No per-item Removed events are raised; handlers get a single ComponentCleared.
            Defines.Clear();
            Instances.Clear();
            ComponentCleared?.Invoke(this, EventArgs.Empty);
        }
    }
}
