using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Data;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Utils;

namespace BriraLin.RAC.UserInterfaces.UI.CommonControl.DataService
{
    /// <summary>
    /// The data the expression editors list, from this product's component classes: a component
    /// type's properties (name, code, unit, property group; under PublicString.PROPERTY) followed by its
    /// installation properties (装机, of an installation class; under PublicString.ZHUANG_JI), its
    /// quantities (the properties bill and quota expressions use), and the project's attributes as
    /// system data.
    /// </summary>
    [Export(typeof(IExpressionDataService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ComponentExpressionDataService : IExpressionDataService
    {
        private readonly IPropertyGroupManager propertyGroupManager;
        private readonly IProjInfoManager projInfoManager;

        [ImportingConstructor]
        public ComponentExpressionDataService(IComponentGroupManager groupManager, IPropertyGroupManager propertyGroupManager, IProjInfoManager projInfoManager)
        {
            GroupManager = groupManager;
            this.propertyGroupManager = propertyGroupManager;
            this.projInfoManager = projInfoManager;
        }

        public IComponentGroupManager GroupManager { get; private set; }

        /// <summary>
        /// The codes of the component type's properties.
        /// </summary>
        public IList<string> GetAllDedCodes(ComponentType componentType, string needCallDatabaseManager)
        {
            return Properties(componentType).Where(p => !string.IsNullOrEmpty(p.Code)).Select(p => p.Code).ToList();
        }

        /// <summary>
        /// The names of the component type's properties by their codes.
        /// </summary>
        public IDictionary<string, string> GetAllMiddleCode(ComponentType type)
        {
            var codes = new Dictionary<string, string>();
            foreach (var property in Properties(type).Where(p => !string.IsNullOrEmpty(p.Code)))
            {
                codes[property.Code] = property.Name;
            }
            return codes;
        }

        /// <summary>
        /// The component type's quantities: the properties bill and quota expressions use.
        /// </summary>
        public IList<PropertyData> GetCombineDatas(ComponentType componentType, string componentName, bool isReal)
        {
            return Properties(componentType).Where(p => p.UseInBillRationExp).Select(ToData).ToList();
        }

        /// <summary>
        /// The component type's properties in their order, then its installation properties.
        /// </summary>
        public IList<PropertyData> GetPropertyDatas(ComponentType componentType, string componentName, bool hasCondition, bool isDe = false)
        {
            var datas = Properties(componentType).Select(ToData).ToList();
            return datas.Concat(GetZhuangJiDatas(componentType, componentName).Where(z => datas.All(d => d.PropertyCode != z.PropertyCode))).ToList();
        }

        /// <summary>
        /// The component type's properties grouped by their property group.
        /// </summary>
        public ListCollectionView GetPropertyTreeData(ComponentType componentType, string componentName)
        {
            var view = new ListCollectionView(GetPropertyDatas(componentType, componentName, false).ToList());
            view.GroupDescriptions.Add(new PropertyGroupDescription("GroupName"));
            return view;
        }

        /// <summary>
        /// The project's attributes (工程信息), which formulas may name too.
        /// </summary>
        public IList<PropertyData> GetSystemDatas(bool isDe = false)
        {
            if (projInfoManager == null || projInfoManager.ProjAttrDict == null)
            {
                return new List<PropertyData>();
            }
            return projInfoManager.ProjAttrDict.Values.OrderBy(item => item.SortNum)
                .Select(item => new PropertyData { PropertyName = item.Name, PropertyCode = item.Code, Unit = item.Unit, GroupName = "工程信息", Value = item.Code })
                .ToList();
        }

        /// <summary>
        /// The component type's properties as one node per property group.
        /// </summary>
        public IList<MiddleTreeNode> GetTreeNode(ComponentType componentType, string componentName)
        {
            return GetPropertyDatas(componentType, componentName, false)
                .GroupBy(p => p.GroupName ?? string.Empty)
                .Select(group => new MiddleTreeNode { TypeId = componentType, NodeName = group.Key, NodeToItems = group.ToList() })
                .ToList();
        }

        /// <summary>
        /// The installation properties (装机) of an installation component class; none for other classes.
        /// </summary>
        public IList<PropertyData> GetZhuangJiDatas(ComponentType componentType, string componentName)
        {
            var installationClass = GroupManager.GetComponent(componentType) as ZhuangJiClass;
            if (installationClass == null)
            {
                return new List<PropertyData>();
            }
            return installationClass.AddedProperties.Values.SelectMany(items => items)
                .GroupBy(item => item.Code).Select(group => group.First())
                .Select(item => new PropertyData { PropertyName = item.Name, PropertyCode = item.Code, Unit = item.Unit, GroupName = "装机", Value = item.Code, ParentCode = PublicString.ZHUANG_JI })
                .ToList();
        }

        private IEnumerable<PropertyItem> Properties(ComponentType componentType)
        {
            return (GroupManager.GetProperties(componentType) ?? new List<PropertyItem>()).OrderBy(p => p.OrderIndex);
        }

        private PropertyData ToData(PropertyItem property)
        {
            return new PropertyData
            {
                PropertyName = property.Name,
                PropertyCode = property.Code,
                Unit = property.Unit,
                Type = property.PropertyType,
                GroupName = propertyGroupManager == null ? null : propertyGroupManager.GetGroupName(property.GroupId),
                Value = property.Code,
                ParentCode = PublicString.PROPERTY
            };
        }
    }
}
