using System;
using System.Collections;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models
{
    /// <summary>
    /// The members the filter's value, condition and result lists read of a value: the text shown,
    /// the value itself, what it writes into a condition (a TValue) and whether it is ticked.
    /// </summary>
    public partial class ValueItem
    {
        public string Item { get; set; }

        public object Value { get; set; }

        public object DataContext { get; set; }

        public object DisplayedValue { get; set; }

        public bool IsCheck { get; set; }
    }

    /// <summary>
    /// A condition row: the class (or family), the property (or parameter), the value and the link
    /// ("And") to the row before.
    /// </summary>
    public partial class ConditionDataItem
    {
        public ValueItem ClassValueItem { get; set; }

        public ValueItem ConditionValueItem { get; set; }

        public ValueItem ValueValueItem { get; set; }

        public ValueItem LinkValueItem { get; set; }
    }

    /// <summary>
    /// An attribute a condition can be made on: its value is the value of its item; a used one is
    /// disabled.
    /// </summary>
    public partial class InternalDealConditionItem
    {
        private bool _isEnabled = true;

        public object Value
        {
            get { return ValueItem == null ? null : ValueItem.Value; }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }
    }

    public partial class FamilyItem
    {
        public string Text
        {
            get { return Name; }
        }
    }

    /// <summary>
    /// A parameter as the filter lists it: shown and compared by its name; a numeric parameter
    /// (stored as an integer or a number) takes a range.
    /// </summary>
    public partial class ParamaterItem
    {
        public string Text
        {
            get { return Name; }
        }

        public string Label
        {
            get { return Name; }
        }

        /// <summary>
        /// The kind of the parameter's value, by how Revit stores it.
        /// </summary>
        public InterfaceType IType
        {
            get
            {
                var storage = Parameter == null ? BriraLin.RvtWrapper.Core.DB.StorageType.None : Parameter.StorageType;
                return storage == BriraLin.RvtWrapper.Core.DB.StorageType.Double ? InterfaceType.Double
                    : storage == BriraLin.RvtWrapper.Core.DB.StorageType.Integer ? InterfaceType.Integer : InterfaceType.String;
            }
        }

        public bool IsRange
        {
            get { return IType == InterfaceType.Double || IType == InterfaceType.Integer; }
        }
    }

    /// <summary>
    /// A found component: the instance (its id is the key), the property it was found by, and
    /// whether the stepping has selected it; ElementTypeString names a Revit category or family.
    /// </summary>
    public partial class MiddleModel
    {
        public bool IsSelect;
        public string ElementTypeString;
        public PropertyItemShow Property;

        public MiddleModel()
        {
        }

        public MiddleModel(ModelInstance modelInstance)
        {
            ModelInstance = modelInstance;
        }

        public Guid Key
        {
            get { return ModelInstance == null ? Guid.Empty : ModelInstance.Id; }
        }
    }

    /// <summary>
    /// A component property as the filter lists it, over 005's PropertyItem: its id, name, value kind
    /// (a number takes a range of values), and the values a condition on it holds.
    /// </summary>
    public partial class PropertyItemShow
    {
        public string Id { get; private set; }

        public string Text
        {
            get { return Name; }
        }

        public PropertyItem InstanceProperty
        {
            get { return PropertyItem; }
        }

        public InterfaceType IType { get; private set; }

        public bool IsRange
        {
            get { return IType == InterfaceType.Double || IType == InterfaceType.Integer; }
        }

        public IList Values { get; set; }

        public IList<TValue> ValuesShow { get; set; }

        private void InitPropertyItem(PropertyItem i)
        {
            PropertyItem = i;
            if (i == null)
                return;
            Name = i.Name;
            Id = i.Id.ToString();
            switch (i.DataType)
            {
                case DataType.Data_Byte:
                case DataType.Data_Short:
                case DataType.Data_Word:
                case DataType.Data_Dword:
                case DataType.Data_Int:
                case DataType.Data_UnsignedInt:
                    IType = InterfaceType.Integer;
                    break;
                case DataType.Data_Double:
                case DataType.Data_HighDouble:
                    IType = InterfaceType.Double;
                    break;
                default:
                    IType = InterfaceType.String;
                    break;
            }
            IsNumberValue = IType != InterfaceType.String;
        }

        /// <summary>
        /// The property as a condition row's property cell: its id, shown by its name.
        /// </summary>
        public static implicit operator ValueItem(PropertyItemShow item)
        {
            return item == null ? null : new ValueItem { Value = item.Id, DisplayedValue = item.Name, ComponentPropertyShow = item };
        }
    }

    public partial class LayerSelectItem
    {
        private bool _isSelected;

        public string Name
        {
            get { return Layer == null ? null : Layer.Name; }
            set
            {
                Layer = new BriraLin.RAC.Core.DataEntity.ProjectDataEntity.Layer { Name = value };
                RaisePropertyChanged("Name");
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }
    }
}
