using BriraLin.RAC.Core.DB.Component.UserExtensions;
using DataType = BriraLin.RAC.Core.DB.Enum.DataType;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// The other half of a property item: one shown in a property panel, with its value.
    /// </summary>
    public partial class PropertyItem
    {
        /// <summary>
        /// A property of a kind (text or number) under a name, with its value and pick list, who
        /// decides it, and the group (and the group's name) it is shown in.
        /// </summary>
        public PropertyItem(PropertyType type, string name, object value, System.Collections.Generic.IList<string> pickList, WhoDecideFlag who, PropertyGroupID group, string groupName)
            : this(name)
        {
            Name = name;
            DataType = type == BriraLin.RAC.Core.DB.Component.UserExtensions.PropertyType.NumbericType ? DataType.Double : DataType.Data_String;
            Value = value;
            PickList = pickList;
            WhoDecideFlag = who;
            GroupId = group;
            HintMsg = groupName;
        }

        /// <summary>
        /// The property's value as shown.
        /// </summary>
        public object Value { get; set; }
    }
}
