using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Output.OutputRule
{
    /// <summary>
    /// A quantity rule (property) of another product's quantities calculation store: its name, value
    /// type and data type, where it applies and the property set it belongs to.
    /// </summary>
    public class ProjQuantitRule
    {
        public int Id { get; set; }
        public string ParameterName { get; set; }
        public PropertyValueType Type { get; set; }
        public string DataType { get; set; }
        public bool ValueToRevit { get; set; }
        public string ApplyForComponentTypes { get; set; } = string.Empty;
        public string ApplyToElementTypes { get; set; } = string.Empty;
        public string PSetName { get; set; }
        public long Flag { get; set; }
        public BimRuleItem BimRuleItem { get; set; } = new BimRuleItem();
    }

    public class BimRuleItem
    {
        public string BaseName { get; set; }
    }

    public enum PropertyValueType
    {
        Undefined,
        Text,
        Number
    }

    public enum ProjQuantitRuleFlags : long
    {
        IsNormal = 0
    }

    /// <summary>The component types of parts (a rule's type of its own).</summary>
    public class PartComponentType
    {
    }

    /// <summary>A property set: its name and the element type it is for.</summary>
    public class PropertySet
    {
        public string PSetName { get; set; }
        public ComponentType ElementType { get; set; }
    }

    /// <summary>A quantity combination record: its items' text ('#' between items).</summary>
    public class QuantitiesRecord
    {
        public string QuantitiesCombinationItems { get; set; }
    }
}
