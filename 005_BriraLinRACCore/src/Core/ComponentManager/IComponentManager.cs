/*
 * Declares the contracts for keeping component defines and instances by Guid and by layer and
 * type, and for the helpers around them: per-instance times, group numbers, intersections between
 * model instances, and model and table components. The generic manager raises separate added and
 * removed events for defines and instances, plus one clear event. Defines are found by id or by
 * layer and name, and instances by define, define id or component type. The model manager adds
 * links to Revit elements by element id, and two events for changes to those links.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.Calculate.CalculateEngine.Timer;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Core.ComponentManager
{
    /// <summary>
    /// TDefine and TInstance must derive from ComponentDefine and ComponentInstance; the model and
    /// table managers below close them with their own define and instance types.
    /// </summary>
    public interface IComponentManager<TDefine, TInstance>
        where TDefine : ComponentDefine
        where TInstance : ComponentInstance
    {
        /// <summary>
        /// Add and remove events use event args typed by TDefine or TInstance, while
        /// ComponentCleared uses plain EventArgs, so its handlers receive no component in the
        /// arguments.
        /// </summary>
        event EventHandler<ComponentDefineEventArgs<TDefine>> ComponentDefineRemoved;
        event EventHandler<ComponentInstanceEventArgs<TInstance>> ComponentInstanceRemoved;
        event EventHandler<ComponentDefineEventArgs<TDefine>> ComponentDefineAdded;
        event EventHandler<ComponentInstanceEventArgs<TInstance>> ComponentInstanceAdded;
        event EventHandler<EventArgs> ComponentCleared;
        void AddComponentDefine(TDefine define);
        /// <summary>
        /// Unlike RemoveComponentInstance, removing a define hands a sequence of instances back to
        /// the caller.
        /// </summary>
        IEnumerable<TInstance> RemoveComponentDefine(TDefine define);
        TDefine GetComponentDefine(Guid defId);
        TDefine GetComponentDefine(Guid layerId, string name);
        IList<TDefine> GetComponentDefines(Guid layerId, ComponentType componentType);
        /// <summary>
        /// 获取构件分部分项
        /// </summary>
        /// <param name="layerId">分部分项Id</param>
        /// <returns>
        /// 例如:内凸外墙砌体{楼地面,内墙面,外墙}
        /// </returns>
        IDictionary<ComponentType, IList<TDefine>> GetLayerComponentDefines(Guid layerId);
        IList<TDefine> GetComponentDefines(ComponentType componentType);
        IList<TDefine> GetAllComponentDefines();
        int GetComponentDefineCount();
        void ModifyDefineType(TDefine define, ComponentType type);
        void AddComponentInstance(TInstance instance);
        void RemoveComponentInstance(TInstance instance);
        TInstance GetComponentInstance(Guid instId);
        /// <summary>
        /// Takes the base ComponentDefine rather than TDefine, so any define type can be passed to
        /// look up instances.
        /// </summary>
        IList<TInstance> GetComponentInstances(ComponentDefine define);
        IList<TInstance> GetComponentInstances(ComponentType componentType);
        IList<TInstance> GetComponentInstances(Guid defId, ComponentType componentType);
        IList<TInstance> GetAllComponentInstances();
        int GetComponentInstanceCount();
        void Clear();
    }
    /// <summary>
    /// Initialize takes the model instances; times are then looked up per instance id, on one date
    /// or within a date range, and CreateComponentTime hands out a new ComponentTime.
    /// </summary>
    public interface IComponentTimeManager
    {
        void Initialize(IEnumerable<ModelInstance> instances);
        ComponentTime GetComponentTime(Guid instId);
        IList<ComponentTime> GetComponentTimeByDate(DateTime date);
        IList<ComponentTime> GetComponentTimeBetweenDate(DateTime dateBegin, DateTime dateEnd);
        IList<ComponentTime> ComponentTimes { get; }
        void ClearComponentTime();
        ComponentTime CreateComponentTime();
        /// <summary>
        /// How many components have times, as the statistics dialog's time filter tells it.
        /// </summary>
        string ExpanderTooltip { get; }
    }
    /// <summary>
    /// GetDefaultGroupNumbers returns a default list that is separate from the settable
    /// GroupNumbers list.
    /// </summary>
    public interface IGroupNumberManager
    {
        IList<GroupNumber> GetDefaultGroupNumbers();
        IList<GroupNumber> GroupNumbers { get; set; }
    }
    /// <summary>
    /// Intersections are set up from instances grouped by component type, then queried per instance
    /// or per solid, optionally narrowed to given component types.
    /// </summary>
    public interface IIntersectComponentManager
    {
        bool IsCanceled { get; set; }
        /// <summary>
        /// The log callback and timers are optional and default to null.
        /// </summary>
        void InitializeIntersectComponents(IDictionary<ComponentType, IList<ModelInstance>> instances, Action<int, int, string, string> logCallback = null, Timers timers = null);
        IList<ModelInstance> GetIntersectComponents(ModelInstance component);
        IList<ModelInstance> GetIntersectComponents(ModelInstance component, ComponentType componentType);
        IList<ModelInstance> GetIntersectComponents(ModelInstance component, IList<ComponentType> componentTypes);

        /// <summary>
        /// The three solid-based overloads share the same default tolerance; the instance-based
        /// overloads take no tolerance.
        /// </summary>
        IList<ModelInstance> GetIntersectComponents(ISolid solid, double tolerance = 0.00328083989501312);
        IList<ModelInstance> GetIntersectComponents(ISolid solid, ComponentType componentType, double tolerance = 0.00328083989501312);
        IList<ModelInstance> GetIntersectComponents(ISolid solid, IEnumerable<ComponentType> componentTypes, double tolerance = 0.00328083989501312);
        IList<IntersectComponents> GetAllIntersectComponents();
       
        /// <summary>
        /// Intersection data is added as a whole IntersectComponents record but removed by passing
        /// a ModelInstance.
        /// </summary>
        void AddIntersectComponents(IntersectComponents intersectComponents);
        void RemoveIntersectComponents(ModelInstance instance);
        void Clear();
    }
    public interface IModelComponentManager : IComponentManager<ModelDefine, ModelInstance>
    {
        /// <summary>
        /// Two extra events cover changes to an instance's Revit element id and to its define,
        /// alongside ModifyModelInstanceRvtId and ModifyModelInstanceDefine.
        /// </summary>
        event EventHandler<ModelInstanceRvtIdModifyEventArgs> ModelInstanceRvtIdModified;
        event EventHandler<ModelInstanceDefModifyEventArgs> ModelInstanceDefModified;

        #region ModelDefine & ModelInstance
        /// <summary>
        /// remark defaults to an empty string, so a define can be created from name, layer and type
        /// alone.
        /// </summary>
        ModelDefine CreateComponentDefine(string name,Guid layerId,ComponentType componentType,string remark = "");
        void RemoveRelationShip(ModelInstance instance);
        ModelInstance CreateComponentInstance(string rvtElemId,ModelDefine define);
        ModelDefine GetModelDefine(Guid layerId, IElement element);
        ModelInstance GetModelInstance(IElement element);
        void ModifyModelInstanceRvtId(ModelInstance instance, string rvtId);
        void ModifyModelInstanceDefine(ModelInstance instance, ModelDefine newDefine);
        /// <summary>
        /// One Revit id string can map to several instances: GetModelInstances returns a list for
        /// one rvtId, and RemoveComponentInstances also works from that id.
        /// </summary>
        void RemoveComponentInstances(string rvtId);
        IList<ModelInstance> GetModelInstances(string rvtId);
        ISolid GetModelInstanceSolid(ModelInstance instance);
        uint CalculateModelInstanceHashValue(ModelInstance instance);
        void ModifyModelInstanceLayer(ModelInstance instance, Guid layerId);
        #endregion

        #region GroupDefine & GroupInstance
        /// <summary>
        /// Group defines and instances have their own add, remove and lookup calls here instead of
        /// going through the generic members.
        /// </summary>
        GroupDefine CreateGroupDefine(string name, Guid layerId, string remark= "");
        void AddGroupDefine(GroupDefine define);
        void RemoveGroupDefine(GroupDefine define);
        GroupDefine GetGroupDefine(Guid defId);
        GroupDefine GetGroupDefine(IElement element);
        IList<GroupDefine> GetAllGroupDefine();
        IEnumerable<GroupDefine> GetGroupDefinesByLayer(Guid layerId);
        GroupInstance CreateGroupInstance(string rvtElemId,GroupDefine define);
        void AddGroupInstance(GroupInstance instance);
        void RemoveGroupInstance(GroupInstance instance);
        GroupInstance GetGroupInstance(Guid instId);
        GroupInstance GetGroupInstance(IElement element);
        IList<GroupInstance> GetAllGroupInstance();
        IEnumerable<GroupInstance> GetGroupInstancesByLayer(Guid layerId);
        #endregion

        IElement GetRevitElement(ModelInstance instance);
        IElement GetRevitElement(string guid,string rvtId);
        IEnumerable<IElement> GetRevitElementsByType(ComponentType componentType);
    }
    /// <summary>
    /// Table defines are created from a layer id and component type, and their instances from a
    /// define, with no name or Revit element id.
    /// </summary>
    public interface ITableComponentManager : IComponentManager<TableDefine, TableInstance>
    {
        TableDefine CreateComponentDefine(Guid layerId,ComponentType componentType);
        TableInstance CreateComponentInstance(TableDefine define);
    }
}
