/*
 * Wraps one component-class property for display and editing in a bound view. The code, name,
 * hint, group, type and read-only flag come from a PropertyItem, while the editable value and the
 * edit permission come from a separate ProfessionProperty. The constructor resolves its managers
 * from the model define, its REST service and the service registry, and copies the order index
 * once. It ends by starting tracking of ProfessionProperty on the REST service. GroupName and
 * PickedList query their managers again on every read instead of caching, and only IsBlock and
 * PropertyValue raise change notifications from their setters.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Property;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Defines;

using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.UserInterfaces.Common.Converters;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels
{
    /// <summary>
    /// 构件类属性的viewmodel
    /// </summary>
    public class PropertyViewModel : NotificationObject
    {
        private readonly BriraLin.RAC.Core.DB.Component.Defines.ModelDefine currentModel;

        private readonly PropertyItem _property;
        private readonly IPropertyManager _propertyMgr;
        private readonly ProfessionProperty _prpty;
        private readonly UnitDisplayConverter unitconverter;
        private readonly IComponentGroupManager componentGroupManager;
        private readonly IModelComponentManager componentManager;
        private readonly IPropertyGroupManager _propertyGroupMgr;

        private bool _isBlock;   // 属性是否默认块

        /// <summary>
        /// 这个构件类属性的前一个属性轻量化类。以处理前个属性轻量化类已修改（请参考，但是没有保存）, 再跳转到当前属性轻量化类时，需要重新加载的尴尬场景。
        /// </summary>
        private ProfessionProperty _previousProperty;

        private int _orderIndex;

        /// <summary>
        /// p supplies the descriptive metadata and pp holds the value being edited. dm is used only
        /// to look up the property manager.
        /// </summary>
        public PropertyViewModel(ModelDefine model, PropertyItem p, IRevitModel dm, ProfessionProperty pp)
        {
            currentModel = model;
            
            _property = p;
            unitconverter = UnitDisplayConverter.Instance();
            _propertyMgr = RACServices.Instance().GetMgr<IPropertyManager>(dm);
            _prpty = pp;
            var RESTService=model.GetRESTService();
            componentManager = model.GetModule<IModelComponentManager>();
            componentGroupManager = RESTService.Manager<IComponentGroupManager>();
            _propertyGroupMgr =RESTService.Manager<IPropertyGroupManager>();
            
            // Copied once, so later changes to the item's OrderIndex are not reflected here, and
            // the OrderIndex setter raises no notification.
            OrderIndex = _property.OrderIndex;
            // Raises change notifications for code, name, group and type once the view model has
            // been built.
            this.NotifyChanges(() => _property.ST5);
            this.NotifyChanges(() => _property.ST6);
            this.NotifyChanges(() => GroupId);
            this.NotifyChanges(() => TypeId);
            // Tracking is started for the ProfessionProperty type on this REST service, with no
            // specific instance passed.
            RESTService.StartTracking<ProfessionProperty>();
        }
        
        /// <summary>
        /// 属性名称
        /// </summary>
        public string Code
        {
            get { return _property.ST5; }
        }

        /// <summary>
        /// 属性名称
        /// </summary>
        public string Name
        {
            get { return _property.ST6; }
        }

        /// <summary>
        /// 该属性是否为块属性
        /// </summary>
        public bool IsBlock
        {
            get
            {
                return _isBlock;
            }
            set
            {
                _isBlock = value;
                // Notifies after storing the value, so bound views read the new flag.
                this.NotifyChanges(() => IsBlock);
            }
        }

        /// <summary>
        /// 上一个属性的值
        /// </summary>
        public ProfessionProperty PreviousProperty
        {
            get { return _previousProperty; }
            // Stores without notifying, so views do not refresh from this setter alone.
            set
            {
                _previousProperty = value;
            }
        }

        /// <summary>
        /// 属性的值
        /// </summary>
        public string PropertyValue
        {
            // Reads and writes ST4 on the ProfessionProperty given to the constructor, and the
            // setter notifies bindings after the write.
            get { return _prpty.ST4; }
            set
            {
                _prpty.ST4 = value;
                
                
                this.NotifyChanges(() => PropertyValue);
            }
        }

        /// <summary>
        /// 专业所属的分组id
        /// </summary>
        public PropertyGroupID GroupId
        {
            // A plain enum cast: a stored number that matches no named PropertyGroupID member
            // passes through unchanged, without an error.
            get { return (PropertyGroupID)_property.Minor.DefaultGroup; }
        }

        /// <summary>
        /// 构件类型
        /// </summary>
        public ComponentType TypeId
        {
            get { return (ComponentType)_property.Minor.DefaultType; }
        }

        /// <summary>
        /// 属性分组的名称
        /// </summary>
        public string GroupName
        {
            get
            {
                // Looked up on every read by the current model's ID. A missing group yields an
                // empty string, not null.
                var group = _propertyGroupMgr.FindGroupById(currentModel.ModelID, GroupId);
                return group == null ? string.Empty : group.DisplayName;
            }
        }

        /// <summary>
        /// 属性的次序
        /// </summary>
        public int OrderIndex
        {
            get { return _orderIndex; }
            set { _orderIndex = value; }
        }

        /// <summary>
        /// 提示信息
        /// </summary>
        public string HintMsg
        {
            get
            {
                return _property.Major.ST9;
            }

        }
        /// <summary>       
        /// 求构件类属性的与该属性代码相同的构件的值
        /// </summary>
        public IList<string> PickedList
        {
            // Recomputed on each read, so every binding access runs a new component query.
            get { return LoadPickedList(_property); }
        }

        /// <summary>
        /// 指示该属性是否允许编辑
        /// </summary>
        public bool CanBeEditor
        {
            // A null IsEditor counts as editable, so only an explicit false disables editing.
            get { return _prpty.IsEditor.GetValueOrDefault(true); }
        }

        /// <summary>
        /// 是否只读，只读的属性优先级高于检视用户配置，只要是只读的属性，就先只读那里读取的值
        /// </summary>
        public bool IsReadOnly
        {
            get { return _property.IsReadOnly; }
        }

        private IList<string> LoadPickedList(PropertyItem property)
        {
            // Fetches values for this property's major and TypeId, projects ST15 and drops
            // duplicates. For example, values A, B, A give the list [A, B].
            return componentManager.GetDistinctValueOfMajor(property.MajorID.Value, TypeId).Select(it=>it.ST15).Distinct().ToList();
        }
    }
}
