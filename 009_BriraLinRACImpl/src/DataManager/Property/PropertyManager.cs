/*
 * Keeps the per-component property overrides for a Revit model in four Guid-keyed dictionaries:
 * definitions and instances, each split into a model side and a table side. Every lookup picks the
 * side from an isModel flag or from whether the component is a ModelDefine or ModelInstance.
 * Property reads search instance overrides first, then definition overrides, and then fall back to
 * adapters chosen through the component group manager's property items. Changing a property
 * through a component object records the old value, raises ProfessionPropertyModified and marks
 * the affected instances for recalculation. Removal and clear events from both component managers
 * keep the dictionaries free of entries for components that no longer exist.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.UndoRedo.DB;

namespace BriraLin.RAC.Impl.DataManager.Property
{
    /// <summary>
    /// Holds the property maps and resolves property values for the RevitModel it was created with;
    /// the MEF imports below are only filled at the end of the constructor.
    /// </summary>
    internal class PropertyManager :IPropertyManager
    {
        /// <summary>
        /// Source of the model and table component managers used for event subscription, instance
        /// lookup and Revit element lookup.
        /// </summary>
        private readonly IRevitModel _revitModel;

        /// <summary>
        /// Model definition maps keyed by the definition's Id; each map holds only the properties
        /// that were set explicitly, and any code without an entry falls back to an adapter.
        /// </summary>
        private readonly IDictionary<Guid,DefinePropertyMap> _modelDefineProperties;
        /// <summary>
        /// Model instance maps keyed by instance Id, holding both profession overrides and analysis
        /// properties.
        /// </summary>
        private readonly IDictionary<Guid, InstancePropertyMap> _modelInstanceProperties;
        /// <summary>
        /// Table-side counterparts of the two model dictionaries above, used whenever a component
        /// is not a ModelDefine or ModelInstance.
        /// </summary>
        private readonly IDictionary<Guid, DefinePropertyMap> _tableDefineProperties;
        private readonly IDictionary<Guid, InstancePropertyMap> _tableInstanceProperties; 

        /// <summary>
        /// Raised only by the ModifyDefineProperty and ModifyInstanceProperty overloads that take a
        /// component object, with that component as the sender; the Guid overloads change maps
        /// silently.
        /// </summary>
        public event EventHandler<ProfessionPropertyModifiedEventArgs> ProfessionPropertyModified;

        [Import]
        private IComponentGroupManager ComponentGroupManager { get; set; }

        [Import]
        private IProfessionPropertyAdapterFactory ProfessionPropertyAdapterFactory { get; set; }

        [Import]
        private IRevitPropertyAdapterFactory RevitPropertyAdapterFactory { get; set; }

        [Import]
        private IPropertyTextInterpreter PropertyTextInterpreter { get; set; }

        /// <summary>
        /// Both component managers must already exist on the model, because the handlers are
        /// attached here and are never detached.
        /// </summary>
        internal PropertyManager(IRevitModel model)
        {
            _revitModel = model;
            _modelDefineProperties = new Dictionary<Guid, DefinePropertyMap>();
            _modelInstanceProperties = new Dictionary<Guid, InstancePropertyMap>();
            _tableDefineProperties = new Dictionary<Guid, DefinePropertyMap>();
            _tableInstanceProperties=new Dictionary<Guid, InstancePropertyMap>();

            _revitModel.ModelComponentManager.ComponentDefineRemoved += ModelComponentDefineRemoved;
            _revitModel.ModelComponentManager.ComponentInstanceRemoved += ModelComponentInstanceRemoved;
            _revitModel.ModelComponentManager.ComponentCleared += ModelComponentCleared;
            _revitModel.TableComponentManager.ComponentDefineRemoved += TableComponentDefineRemoved;
            _revitModel.TableComponentManager.ComponentInstanceRemoved += TableComponentInstanceRemoved;
            _revitModel.TableComponentManager.ComponentCleared += TableComponentCleared;

            // Fills the [Import] properties; until this runs the adapter factories, group manager
            // and text interpreter are null, so no property lookup may happen earlier.
            MefContainer.Container.ComposeParts(this);
        }

        /// <summary>
        /// Empties all four dictionaries but leaves the event subscriptions in place, so the
        /// manager keeps working afterwards.
        /// </summary>
        public void ClearAll()
        {
            _modelDefineProperties.Clear();
            _modelInstanceProperties.Clear();
            _tableDefineProperties.Clear();
            _tableInstanceProperties.Clear();
        }

        /// <summary>
        /// Removes the cost (ZaoJia) properties of every model and table instance.
        /// </summary>
        public void ClearZaoJiaProperties()
        {
            // Model and table instance maps are visited in one pass; definition maps are not
            // touched.
            foreach (var map in _modelInstanceProperties.Values.Concat(_tableInstanceProperties.Values))
            {
                foreach (var zaoJiaProperty in map.GetZaoJiaProperties())
                {
                    map.RemoveZaoJiaProperty(zaoJiaProperty);
                }
            }
        }

        /// <summary>
        /// 修改定义属性值
        /// </summary>
        /// <param name="map">定义属性集</param>
        /// <param name="isModel">是否为模型</param>
        public void ModifyDefinePropertyMap(DefinePropertyMap map, bool isModel)
        {
            // The map's own Guid is the key, so a map for an existing Id replaces the old one
            // whole rather than merging into it.
            IDictionary<Guid, DefinePropertyMap> container = isModel ? _modelDefineProperties : _tableDefineProperties;
            container[map.GetGuid()] = map;
        }

        /// <summary>
        /// 获取定义属性集
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="isModel">是否为模型</param>
        /// <returns>定义属性集</returns>
        public DefinePropertyMap GetDefinePropertyMap(Guid id, bool isModel)
        {
            // Returns null rather than throwing for an unknown Id, so callers must check the
            // result.
            IDictionary<Guid, DefinePropertyMap> container = isModel ? _modelDefineProperties : _tableDefineProperties;

            if (!container.ContainsKey(id))
            {
                return null;
            }
            return container[id];
        }

        /// <summary>
        /// 移除定义属性值
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="isModel">是否为模型</param>
        public void RemoveDefinePropertyMap(Guid id, bool isModel)
        {
            IDictionary<Guid, DefinePropertyMap> container = isModel ? _modelDefineProperties : _tableDefineProperties;

            if (container.ContainsKey(id))
            {
                container.Remove(id);
            }
        }

        /// <summary>
        /// 清除所有定义属性
        /// </summary>
        /// <param name="isModel">是否为模型</param>
        public void ClearDefinePropertyMap(bool isModel)
        {
            IDictionary<Guid, DefinePropertyMap> container = isModel ? _modelDefineProperties : _tableDefineProperties;

            container.Clear();
        }

        /// <summary>
        /// 获取定义属性集列表
        /// </summary>
        /// <param name="isModel">是否为模型属性</param>
        /// <returns>定义属性集列表</returns>
        public ICollection<DefinePropertyMap> GetDefinePropertyMaps(bool isModel)
        {
            IDictionary<Guid, DefinePropertyMap> container = isModel ? _modelDefineProperties : _tableDefineProperties;
            // Returns the dictionary's live value collection, which reflects later additions and
            // removals; enumerating it while the dictionary changes will throw.
            return container.Values;
        }

        /// <summary>
        /// 修改实例属性值
        /// </summary>
        /// <param name="map">实例属性集</param>
        /// <param name="isModel">是否为模型</param>
        public void ModifyInstancePropertyMap(InstancePropertyMap map, bool isModel)
        {
            IDictionary<Guid, InstancePropertyMap> container =
                isModel ? _modelInstanceProperties : _tableInstanceProperties;
            container[map.GetGuid()] = map;
        }

        /// <summary>
        /// 获取实例属性集
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="isModel">是否为模型</param>
        /// <returns>实例属性集</returns>
        public InstancePropertyMap GetInstancePropertyMap(Guid id, bool isModel)
        {
            IDictionary<Guid, InstancePropertyMap> container =
                isModel ? _modelInstanceProperties : _tableInstanceProperties;

            if (!container.ContainsKey(id))
            {
                return null;
            }

            return container[id];
        }

        /// <summary>
        /// 移除实例属性值
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="isModel">是否为模型</param>
        public void RemoveInstancePropertyMap(Guid id, bool isModel)
        {
            IDictionary<Guid, InstancePropertyMap> container =
                isModel ? _modelInstanceProperties : _tableInstanceProperties;

            if (container.ContainsKey(id))
            {
                container.Remove(id);
            }
        }

        /// <summary>
        /// 清除所有实例属性
        /// </summary>
        /// <param name="isModel">是否为模型</param>
        public void ClearInstancePropertyMap(bool isModel)
        {
            IDictionary<Guid, InstancePropertyMap> container =
                isModel ? _modelInstanceProperties : _tableInstanceProperties;
            container.Clear();
        }

        /// <summary>
        /// 获取实例属性集列表
        /// </summary>
        /// <param name="isModel">是否为模型属性</param>
        /// <returns>实例属性集列表</returns>
        public ICollection<InstancePropertyMap> GetInstancePropertyMaps(bool isModel)
        {
            IDictionary<Guid, InstancePropertyMap> container =
                isModel ? _modelInstanceProperties : _tableInstanceProperties;
            return container.Values;
        }

        /// <summary>
        /// 修改定义属性
        /// </summary>
        /// <param name="id"></param>
        /// <param name="property"></param>
        /// <param name="isModel"></param>
        public void ModifyDefineProperty(Guid id, ProfessionProperty property, bool isModel)
        {
            // Creates an empty map on first use, so setting a property for an unknown Id always
            // succeeds; unlike the ComponentDefine overload it neither raises the event nor marks
            // instances.
            IDictionary<Guid, DefinePropertyMap> container = isModel ? _modelDefineProperties : _tableDefineProperties;
            if (!container.ContainsKey(id))
            {
                container[id] = new DefinePropertyMap(id);
            }

            container[id].ModifyProfessionProperty(property);
        }

        /// <summary>
        /// Which side is used depends only on the define's runtime type: anything other than a
        /// ModelDefine goes to the table dictionaries.
        /// </summary>
        public void ModifyDefineProperty(ComponentDefine define, ProfessionProperty property)
        {
            var isModelDefine = define is ModelDefine;
            IDictionary<Guid, DefinePropertyMap> container = isModelDefine ? _modelDefineProperties : _tableDefineProperties;
            if (!container.ContainsKey(define.Id))
            {
                container[define.Id] = new DefinePropertyMap(define.Id);
            }

            // The old value is read before the map is changed, otherwise the event would carry the
            // new value as both old and new. It may come from an adapter rather than the map, or
            // be null when neither has it.
            ProfessionProperty old = GetProperty(define, property.Code);

            container[define.Id].ModifyProfessionProperty(property);

            if (ProfessionPropertyModified != null)
            {
                var arg = new ProfessionPropertyModifiedEventArgs {Id = define.Id, OldProperty = old, NewProperty = property, Code = property.Code, Type = UndoRedoType.ModifyDefinePropName};
                ProfessionPropertyModified(define, arg);
            }

            // Every instance built on the changed definition is invalidated so it picks up the new
            // value: model instances lose their analysis results, table instances are flagged as
            // Modified.
            if (isModelDefine)
            {
                IEnumerable<ModelInstance> instances = _revitModel.ModelComponentManager.GetComponentInstances(define);
                if (instances != null)
                {
                    foreach (ModelInstance instance in instances)
                    {
                        // Dropping the results makes the next calculation calculate the instance again.
                        instance.AnalysisStatus?.Results.Clear();
                    }
                }
            }
            else
            {
                IEnumerable<TableInstance> instances = _revitModel.TableComponentManager.GetComponentInstances(define);
                if (instances != null)
                {
                    foreach (TableInstance instance in instances)
                    {
                        instance.ComponentStatus = ComponentStatus.Modified;
                    }
                }
            }
        }
        /// <summary>
        /// Does nothing when the define has no map; it removes only the stored override, so a later
        /// GetProperty for the code falls back to the adapter value. No event is raised.
        /// </summary>
        public void RemoveDefineProperty(ComponentDefine define, string code)
        {
            var isModelDefine = define is ModelDefine;
            IDictionary<Guid, DefinePropertyMap> container = isModelDefine ? _modelDefineProperties : _tableDefineProperties;
            if (!container.ContainsKey(define.Id))
            {
                return;
            }

            container[define.Id].RemoveProfessionProperty(code);
        }

        /// <summary>
        /// 获取构件定义元素属性
        /// </summary>
        /// <param name="define">构件定义</param>
        /// <param name="code">属性代码</param>
        /// <returns>定义属性</returns>
        public ProfessionProperty GetProperty(ComponentDefine define, string code)
        {
            // A null define yields null instead of throwing.
            if (define == null)
            {
                return null;
            }
            ProfessionProperty property = null;
            IDictionary<Guid, DefinePropertyMap> container = (define is ModelDefine) ? _modelDefineProperties : _tableDefineProperties;
            if (container.ContainsKey(define.Id))
            {
                // An explicit override in the map wins over any adapter value.
                property = container[define.Id].GetProfessionProperty(code);
            }
            if (property == null)
            {
                PropertyItem item = GetPropertyItem(define, code);
                if (item == null)
                {
                    return null;
                }
                // The adapter value is computed on every call and not stored, so it tracks the
                // current definition until an override is written.
                IProfessionPropertyAdapter adapter = ProfessionPropertyAdapterFactory.GetProduct(item.TypeId, item.Code);
                property = adapter?.GetComponentProp(define);
            }
            return property;
        }

        /// <summary>
        /// For the code "厚度" the property item depends on the definition's "叠层厚度" property. When
        /// that property is absent or its text equals "否", the NonLaminatedSlab item is used,
        /// otherwise the LaminatedSlab one. Every other code uses the definition's own TypeId. The
        /// comparison here is ordinal and case-sensitive.
        /// </summary>
        private PropertyItem GetPropertyItem(ComponentDefine define, string code)
        {
            if (code.Equals("厚度"))
            {
                // Reading "叠层厚度" goes back through GetProperty, so an override stored for it is
                // respected; the recursion stops because that code does not hit this branch.
                ProfessionProperty t = GetProperty(define,"叠层厚度");
                if (t == null || t.Text.Equals("否"))
                {
                    return ComponentGroupManager.GetProperty(ComponentType.NonLaminatedSlab, code);
                }
                return ComponentGroupManager.GetProperty(ComponentType.LaminatedSlab, code);
            }

            return ComponentGroupManager.GetProperty(define.TypeId ,code);
        }

        /// <summary>
        /// 修改实例属性
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="property">实例属性</param>
        /// <param name="isModel">是否为模型实例</param>
        public void ModifyInstanceProperty(Guid id, ProfessionProperty property, bool isModel)
        {
            // Creates the instance map on first use; this overload raises no event and does not
            // invalidate results or status.
            IDictionary<Guid, InstancePropertyMap> container =
                isModel ? _modelInstanceProperties : _tableInstanceProperties;
            if (!container.ContainsKey(id))
            {
                container[id] = new InstancePropertyMap(id);
            }

            container[id].ModifyProfessionProperty(property);
        }

        /// <summary>
        /// 修改实例属性
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="property">实例属性</param>
        /// <param name="isModel">是否为模型实例</param>
        /// <param name="isQd">清单/定额</param>
        public void ModifyInstanceProperty(Guid id, AnalysisProperty property, bool isModel, bool isQd)
        {
            // isQd is passed through to the map, which keeps analysis properties in two separate
            // groups chosen by this flag.
            IDictionary<Guid, InstancePropertyMap> container =
                isModel ? _modelInstanceProperties : _tableInstanceProperties;
            if (!container.ContainsKey(id))
            {
                container[id] = new InstancePropertyMap(id);
            }

            container[id].ModifyAnalysisProperty(property, isQd);
        }

        /// <summary>
        /// Same flow as the define overload, but only this one instance is invalidated, and the
        /// event is raised after invalidation rather than before.
        /// </summary>
        public void ModifyInstanceProperty(ComponentInstance ins, ProfessionProperty property)
        {
            var isModelInstance = ins is ModelInstance;
            IDictionary<Guid, InstancePropertyMap> container = isModelInstance ? _modelInstanceProperties : _tableInstanceProperties;
            if (!container.ContainsKey(ins.Id))
            {
                container[ins.Id] = new InstancePropertyMap(ins.Id);
            }
            // GetProperty may return an AnalysisProperty or a definition or adapter value; the
            // `as` cast turns a non-profession result into a null old value in the event.
            var old = GetProperty(ins, property.Code) as ProfessionProperty;
            container[ins.Id].ModifyProfessionProperty(property);

            if (isModelInstance)
            {
                var modelIns = ins as ModelInstance;
                modelIns.AnalysisStatus?.Results.Clear();
            }
            else
            {
                ins.ComponentStatus = ComponentStatus.Modified;
            }

            if (ProfessionPropertyModified != null)
            {
                var arg = new ProfessionPropertyModifiedEventArgs { Id = ins.Id, OldProperty = old, NewProperty = property, Code = property.Code, Type = UndoRedoType.ModifyInstancePropertyValue };
                ProfessionPropertyModified(ins, arg);
            }
        }
        /// <summary>
        /// Stores an analysis property without invalidating the instance or raising an event.
        /// </summary>
        public void ModifyInstanceProperty(ComponentInstance ins, AnalysisProperty property, bool isQd)
        {
            var isModelInstance = ins is ModelInstance;
            IDictionary<Guid, InstancePropertyMap> container = isModelInstance ? _modelInstanceProperties : _tableInstanceProperties;
            if (!container.ContainsKey(ins.Id))
            {
                container[ins.Id] = new InstancePropertyMap(ins.Id);
            }

            container[ins.Id].ModifyAnalysisProperty(property, isQd);
        }

        /// <summary>
        /// Removes only the instance's own profession override; the value then falls back to the
        /// definition map or the adapter.
        /// </summary>
        public void RemoveInstanceProperty(ComponentInstance ins, string code)
        {
            var isModelInstance = ins is ModelInstance;
            IDictionary<Guid, InstancePropertyMap> container = isModelInstance ? _modelInstanceProperties : _tableInstanceProperties;
            if (!container.ContainsKey(ins.Id))
            {
                return;
            }

            container[ins.Id].RemoveProfessionProperty(code);
        }

        /// <summary>
        /// 清除分析属性
        /// </summary>
        /// <param name="isModel"></param>
        public void ClearAnalysisProperty(bool isModel)
        {
            // Both analysis groups (isQd true and false) are cleared on every instance map of the
            // chosen side; profession overrides stay.
            IDictionary<Guid, InstancePropertyMap> container = isModel ? _modelInstanceProperties : _tableInstanceProperties;
            foreach (KeyValuePair<Guid, InstancePropertyMap> item in container)
            {
                item.Value.ClearAnalysisProperty(true);
                item.Value.ClearAnalysisProperty(false);
            }
        }
        /// <summary>
        /// Scans model maps before table maps and returns on the first map that has any analysis
        /// property; empty dictionaries give false.
        /// </summary>
        public bool HasAnalysisProperty()
        {
            foreach (InstancePropertyMap map in _modelInstanceProperties.Values)
            {
                if (map.HasAnalysisProperty())
                {
                    return true;
                }
            }
            foreach (InstancePropertyMap map in _tableInstanceProperties.Values)
            {
                if (map.HasAnalysisProperty())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 是否含有分析属性
        /// </summary>
        /// <param name="ins"></param>
        /// <param name="isQd">清单/定额</param>
        /// <returns></returns>
        public bool HasAnalysisProperty(ComponentInstance ins, bool isQd)
        {
            IDictionary<Guid, InstancePropertyMap> container = (ins is ModelInstance) ? _modelInstanceProperties : _tableInstanceProperties;

            // An instance with no map has no analysis properties, so false is returned without
            // creating one.
            if (!container.ContainsKey(ins.Id))
            {
                return false;
            }
            ICollection<AnalysisProperty> properties = container[ins.Id].GetAnalysisProperties(isQd);
            return properties.Count != 0;
        }


        /// <summary>
        /// 获取构件实例属性
        /// </summary>
        /// <param name="ins">构件实例</param>
        /// <param name="code">属性代码</param>
        /// <param name="isQd">清单/定额</param>
        /// <returns> 实例属性</returns>
        public ComponentProperty GetProperty(ComponentInstance ins, string code, bool isQd = true)
        {
            ComponentProperty prop = null;
            IDictionary<Guid, InstancePropertyMap> inscontainer = (ins as ModelInstance) != null ? _modelInstanceProperties : _tableInstanceProperties;
            if (inscontainer.ContainsKey(ins.Id))
            {
                // The cast gives both operands of ?? a common type, so an analysis property is
                // consulted only when no profession override exists.
                prop = (ComponentProperty)inscontainer[ins.Id].GetProfessionProperty(code) ??
                       inscontainer[ins.Id].GetAnalysisProperty(code, isQd);
            }

            if (prop == null)
            {
                IDictionary <Guid, DefinePropertyMap> defcontainer = (ins as ModelInstance) != null
                    ? _modelDefineProperties
                    : _tableDefineProperties;
                // Falls back to the definition map of the same side, looked up by the instance's
                // ComponentDef Id.
                if (defcontainer.ContainsKey(ins.ComponentDef.Id))
                {
                    prop = defcontainer[ins.ComponentDef.Id].GetProfessionProperty(code);
                }
            }

            if (prop == null)
            {
                PropertyItem item = GetPropertyItem(ins, code);
                if (item == null)
                {
                    return null;
                }

                try
                {
                    // Only PropertyInterface and Revit are handled; any other flag leaves prop
                    // null.
                    switch (item.WhoDecideFlag)
                    {
                        case WhoDecideFlag.PropertyInterface:
                            {
                                IProfessionPropertyAdapter adapter = ProfessionPropertyAdapterFactory.GetProduct(item.TypeId, item.Code);
                                if (adapter != null)
                                {
                                    prop = adapter.GetComponentProp(ins.ComponentDef);
                                }
                            }

                            break;
                        // Revit-decided values exist only for model instances whose Revit element
                        // can be found; table instances and instances without an element get null
                        // here.
                        case WhoDecideFlag.Revit:
                            {
                                var modelIns = ins as ModelInstance;
                                if (modelIns != null)
                                {
                                    var element = _revitModel.ModelComponentManager.GetRevitElement(modelIns);
                                    if (element != null)
                                    {
                                        var adapter = RevitPropertyAdapterFactory.GetProduct(item.TypeId, item.Code);
                                        if (adapter != null)
                                        {
                                            prop = adapter.GetComponentProp(element);
                                        }
                                    }
                                }

                            }
                            break;
                    }

                }
                catch
                {
                    // Any exception from the adapters is logged with the type Id and code and
                    // swallowed, so the caller sees null instead of an error.
                    FrameworkSetting.Logger.ErrorFormat("获取Revit属性数据错误，类型ID:{0},属性代码:{1}", item.TypeId, code);
                }

            }

            // This step also changes the object that was found, which may be the one stored in a
            // map, so its Value is rewritten on every read.
            if (prop is ProfessionProperty)
            {
                var defProp = prop as ProfessionProperty;
                if (defProp != null && defProp.IsValueFromText)
                {
                    double d;
                    // Plain numeric text is used directly, e.g. Text "250" sets Value to 250;
                    // parsing follows the current culture's number format.
                    if (double.TryParse(prop.Text, out d))
                    {
                        prop.Value = d;
                    }
                    else
                    {
                        // Non-numeric text is passed to the interpreter with the instance as a
                        // ModelInstance, which is null for table instances; when no value comes
                        // back, Value is left as it was.
                        double? value = PropertyTextInterpreter.InterpreterPropertyText(ins as ModelInstance, prop.Text);
                        if (value.HasValue)
                        {
                            prop.Value = value.Value;
                        }
                    }
                }
            }
            return prop;
        }

        /// <summary>
        /// Same slab choice as the define overload, but the code match ignores case and the "叠层厚度"
        /// check goes through the instance lookup chain, so an instance override takes part.
        /// </summary>
        private PropertyItem GetPropertyItem(ComponentInstance ins, string code)
        {

            if (string.Equals(code, "厚度", StringComparison.OrdinalIgnoreCase))
            {
                ComponentProperty t = GetProperty(ins, "叠层厚度");
                if (t == null || t.Text.Equals("否"))
                {
                    return ComponentGroupManager.GetProperty(ComponentType.NonLaminatedSlab, code);
                }
                return ComponentGroupManager.GetProperty(ComponentType.LaminatedSlab, code);
            }
            return ComponentGroupManager.GetProperty(ins.ComponentDef.TypeId, code);
        }

        #region event handle

        //模型构件定义移除句柄
        private void ModelComponentDefineRemoved(object sender, ComponentDefineEventArgs<ModelDefine> e)
        {
            // Drops the definition's overrides along with it; the definition's instances keep
            // their own maps until they are removed.
            Guid id = e.ComponentDefine.Id;
            if(_modelDefineProperties.ContainsKey(id))
            {
                _modelDefineProperties.Remove(id);
            }
        }

        //模型构件实例移除句柄
        private void ModelComponentInstanceRemoved(object sender, ComponentInstanceEventArgs<ModelInstance> e)
        {
            // Only ModelInstanceEventArgs carry a slot for the removed map; for any other args
            // type the map is left in the dictionary.
            var args = e as ModelInstanceEventArgs;
            if (args == null)
            {
                return;
            }

            Guid id = args.ComponentInstance.Id;
            if(_modelInstanceProperties.ContainsKey(id))
            {
                // The removed map is handed back through the event args before deletion, so the
                // raiser can keep the instance's properties. The table handler below does not do
                // this.
                args.OldPropertyMap = _modelInstanceProperties[id];
                _modelInstanceProperties.Remove(id);
            }
        }

        //模型构件清空句柄
        private void ModelComponentCleared(object sender, EventArgs e)
        {
            // A model clear wipes only the model side; the table dictionaries are untouched.
            _modelDefineProperties.Clear();
            _modelInstanceProperties.Clear();
        }

        //装配结构构件定义移除句柄
        private void TableComponentDefineRemoved(object sender, ComponentDefineEventArgs<TableDefine> e)
        {
            Guid id = e.ComponentDefine.Id;
            if(_tableDefineProperties.ContainsKey(id))
            {
                _tableDefineProperties.Remove(id);
            }
        }

        //装配结构构件实例移除句柄
        private void TableComponentInstanceRemoved(object sender, ComponentInstanceEventArgs<TableInstance> e)
        {
            // The table instance's map is discarded outright, with nothing passed back through the
            // args.
            Guid id = e.ComponentInstance.Id;
            if (_tableInstanceProperties.ContainsKey(id))
            {
                _tableInstanceProperties.Remove(id);
            }
        }

        //装配结构构件清空句柄
        private void TableComponentCleared(object sender, EventArgs e)
        {
            // Mirrors the model clear handler for the table side only.
            _tableDefineProperties.Clear();
            _tableInstanceProperties.Clear();
        }
        #endregion

    }
}
