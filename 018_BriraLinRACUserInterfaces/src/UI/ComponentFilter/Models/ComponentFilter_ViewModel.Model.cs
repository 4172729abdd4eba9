/*
 * Plain data holders for the component filter. They pair a condition string with a value, a family
 * name with its category, a model instance with a Revit element, a parameter with its kind, and a
 * property item with a display name and a number flag. Most members are get/set wrappers over
 * private fields with no checks, so any reference can be null until assigned. ParamaterItem and
 * PropertyItemShow instead receive their core object through the constructor.
 */
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models
{
    public partial class InternalDealConditionItem
    {
        private ValueItem _valueItem;
        private string _condition;
        public ValueItem ValueItem
        {
            get { return _valueItem; }
            set { _valueItem = value; }
        }
        public string Condition
        {
            get { return _condition; }
            set { _condition = value; }
        }
    }

    public partial class FamilyItem
    {
        private string _name;
        private BuiltInCategory _builtInCategory;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public BuiltInCategory BuiltInCategory
        {
            get { return _builtInCategory; }
            set { _builtInCategory = value; }
        }
    }

    public partial class MiddleModel
    {
        /// <summary>
        /// These are public fields rather than properties, so assignments go through no setter and
        /// are not checked.
        /// </summary>
        public ModelInstance ModelInstance;
        public IElement RvtElement;
    }

    public partial class ParamaterItem
    {
        private string _name;
        private IParameter _parameter;
        // ParameterType  参数（内置参数 or 当前模型实例的参数）
        private ParameterItemType _parameterItemType;

        /// <summary>
        /// Name is not assigned here, so it stays null until a caller sets it; both arguments are
        /// stored as given, without null checks.
        /// </summary>
        public ParamaterItem(IParameter parameter, ParameterItemType parameterItemType)
        {
            _parameter = parameter;
            _parameterItemType = parameterItemType;
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public IParameter Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }
        public ParameterItemType ParameterItemType
        {
            get { return _parameterItemType; }
            set { _parameterItemType = value; }
        }
    }

    public partial class PropertyItemShow
    {
        private string _name;
        private PropertyItem _propertyItem;
        /// <summary>
        /// False unless InitPropertyItem or a caller changes it through the setter.
        /// </summary>
        private bool _isNumberValue = false;

        public PropertyItemShow(PropertyItem i)
        {
            InitPropertyItem(i);
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public PropertyItem PropertyItem
        {
            get { return _propertyItem; }
            set { _propertyItem = value; }
        }
        public bool IsNumberValue
        {
            get { return _isNumberValue; }
            set { _isNumberValue = value; }
        }
    }
}
