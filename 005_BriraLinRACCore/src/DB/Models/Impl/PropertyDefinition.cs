using System;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.DB.Models.Impl
{
    /// <summary>
    /// A property offered with a pick list: its value is one of the list's entries (shown text and
    /// code); the entry's text is the property's text.
    /// </summary>
    public class PropertyDefinition : ProfessionProperty
    {
        private LookUpValue _value;

        public PropertyDefinition(string code)
            : base(code)
        {
        }

        /// <summary>How the property is shown and edited.</summary>
        public PropertyInfo PropertyInfo { get; set; }

        /// <summary>The chosen entry; setting it sets the property's text.</summary>
        public new LookUpValue Value
        {
            get { return _value; }
            set
            {
                _value = value;
                Text = value == null ? null : value.Text;
            }
        }
    }

    /// <summary>An entry of a pick list: the text shown and its code.</summary>
    public class LookUpValue
    {
        public LookUpValue(string text, string code)
        {
            Text = text;
            Code = code;
        }

        public string Text { get; private set; }

        public string Code { get; private set; }
    }

    /// <summary>How a property is shown and edited, and where its pick list comes from.</summary>
    public class PropertyInfo
    {
        /// <summary>Whether the property is one of the system's own (not the user's).</summary>
        public bool IsSystemProp { get; set; }

        public bool IsCanEdit { get; set; }

        public Type ValueType { get; set; }

        public LookUpDefinition LookUpInfo { get; set; }
    }

    /// <summary>The type (and its assembly) that supplies a property's pick list.</summary>
    public class LookUpDefinition
    {
        public string AssemblyName { get; set; }

        public string LookUpTypeName { get; set; }
    }

    /// <summary>The codes of the purchase-spec properties of lintels and bay windows.</summary>
    public static class ComponentPropertyNames
    {
        public const string PurchaseSpec_ShuXingName = "SXLX";
        public const string PurchaseSpec_JiaGeLeiXingName = "JGLX";
        public const string PurchaseSpec_LaCongWeiZhiName = "LCWZ";
        public const string PurchaseSpec_PingMianWeiZhiName = "PMWZ";
    }

    /// <summary>The property categories, by which a component's property is looked up (name or code).</summary>
    public static class Category
    {
        public static class PurchaseSpec
        {
            public const string ShuXingName = ComponentPropertyNames.PurchaseSpec_ShuXingName;
            public const string JiaGeLeiXingName = ComponentPropertyNames.PurchaseSpec_JiaGeLeiXingName;
            public const string LaCongWeiZhiName = ComponentPropertyNames.PurchaseSpec_LaCongWeiZhiName;
            public const string PingMianWeiZhiName = ComponentPropertyNames.PurchaseSpec_PingMianWeiZhiName;
        }
    }
}
