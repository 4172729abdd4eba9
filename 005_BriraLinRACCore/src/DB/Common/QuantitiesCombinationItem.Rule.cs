using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.Common
{
    /// <summary>
    /// How the project's output rules edit an item: its combination, the component class it is kept
    /// under (its type code), and its deletion.
    /// </summary>
    public partial class QuantitiesCombinationItem
    {
        public QuantitiesCombinationItem()
        {
        }

        /// <summary>
        /// An item of the combination, with no conversions yet.
        /// </summary>
        public QuantitiesCombinationItem(QuantitiesCombination combination)
        {
            Combination = combination;
            ConversionIds = new List<int>();
        }

        /// <summary>The combination the item was made for.</summary>
        public QuantitiesCombination Combination { get; private set; }

        /// <summary>
        /// The code of the item's type: the number of the component type its class (ComponentName) names,
        /// under whichever of the type's names; a name of no type is its own code.
        /// </summary>
        public string TypeCode
        {
            get { return TypeCodeOf(ComponentName); }
            set { ComponentName = value; }
        }

        internal static string TypeCodeOf(string componentName)
        {
            BriraLin.RAC.Core.DB.Component.Types.ComponentType type;
            return System.Enum.TryParse(componentName, out type) ? ((int)type).ToString() : componentName;
        }

        /// <summary>The name of the item's type.</summary>
        public string TypeName { get; set; }

        /// <summary>The note shown with the item.</summary>
        public string Note { get; set; }

        /// <summary>Set when the item is deleted; it stays in its group.</summary>
        public bool Deleted { get; set; }

        /// <summary>The basic conversion (by its UID) that gives the item's labour hours.</summary>
        public string LabourHourUID { get; set; }

        /// <summary>The quantity's id among a work method's quantities, and the work method's code.</summary>
        public string ID { get; set; }

        public string WorkCode { get; set; }

        /// <summary>
        /// The quantities a work method's relation lists: entries separated by ';', each the quantity's
        /// id and the work code separated by ','.
        /// </summary>
        public static IList<QuantitiesCombinationItem> ParseQuantitiesCombination(string text)
        {
            var items = new List<QuantitiesCombinationItem>();
            foreach (var entry in (text ?? string.Empty).Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = entry.Split(',');
                items.Add(new QuantitiesCombinationItem { ID = parts[0], WorkCode = parts.Length > 1 ? parts[1] : null });
            }
            return items;
        }
    }

    /// <summary>
    /// An item combining other items by an expression of their codes.
    /// </summary>
    public class AttributeValueItemAssemble : QuantitiesCombinationItem
    {
        private readonly IList<QuantitiesCombinationItem> attrChildren = new List<QuantitiesCombinationItem>();

        public AttributeValueItemAssemble(QuantitiesCombination combination)
            : base(combination)
        {
        }

        /// <summary>The items it combines.</summary>
        public IList<QuantitiesCombinationItem> AttrChildren
        {
            get { return attrChildren; }
        }

        /// <summary>The expression over the combined items' codes.</summary>
        public string ExprString { get; set; }
    }

    /// <summary>
    /// The operators of a calculation formula: their type codes and their codes.
    /// </summary>
    public static class RuleDataClass
    {
        public const string CA62_MULTIPLICATION = "CA62";
        public const string CA63_DIVIDE = "CA63";
        public const string CA64_LEFT_BRACKET = "CA64";
        public const string CA65_RIGHT_BRACKET = "CA65";
        public const string CA66_PLUS = "CA66";
        public const string CA67_MIMUS = "CA67";

        public const string CODE_MULTIPLICATION = "*";
        public const string CODE_DIVIDE = "/";
        public const string CODE_LEFT_BRACKET = "(";
        public const string CODE_RIGHT_BRACKET = ")";
        public const string CODE_PLUS = "+";
        public const string CODE_MIMUS = "-";
    }
}
