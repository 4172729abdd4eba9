using System.Collections.Generic;
using System.Globalization;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>
    /// The group a property read from built-in parameters belongs to.
    /// </summary>
    public enum ParamGroup
    {
        /// <summary>基本属性</summary>
        BaseProps
    }

    /// <summary>
    /// The codes of the properties the cushion and foundation adapters write (their export codes).
    /// </summary>
    public static class PName
    {
        public const string TPD = "TPD";
        public const string TPD1 = "TPD1";
        public const string TPD2 = "TPD2";
        public const string WSCD = "WSCD";
        public const string WSCD1 = "WSCD1";
        public const string WSCD2 = "WSCD2";
        public const string DCK = "DCK";
        public const string DC = "DC";
        public const string DCYSD = "DCYSD";
        public const string DCYG = "DCYG";
        public const string JMXZ = "JMXZ";
        public const string jDBG = "jDBG";
        public const string jDG = "jDG";
    }

    public abstract partial class BasePropAdapter
    {
        /// <summary>
        /// The number of the first of the built-in parameters the element (or its type) holds, in the
        /// property's units (lengths in millimetres); 0 when none holds a value.
        /// </summary>
        protected static double GetBuiltValueDouble(IElement f, List<BuiltInParameter> parameters)
        {
            IParameter parameter = FirstBuilt(f, parameters);
            return parameter == null ? 0 : ParameterValue(parameter);
        }

        /// <summary>
        /// The text of the first of the built-in parameters the element (or its type) holds, as Revit
        /// shows it; empty when none holds a value.
        /// </summary>
        protected static string GetBuiltValueString(IElement f, List<BuiltInParameter> parameters)
        {
            return TextOf(FirstBuilt(f, parameters)) ?? string.Empty;
        }

        /// <summary>
        /// Writes a value into the property. A property holds one value: the first name set on it is
        /// its name, and a value set under another name afterwards does not replace it.
        /// </summary>
        protected static void Set(TranslateProperty prop, ParamGroup group, string name, double value)
        {
            if (prop.Name == null || prop.Name == name)
            {
                prop.Name = name;
                prop.Value = value;
                prop.Text = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        protected static void Set(TranslateProperty prop, ParamGroup group, string name, string value)
        {
            if (prop.Name == null || prop.Name == name)
            {
                double number;
                prop.Name = name;
                prop.Text = value;
                prop.Value = double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : 0;
            }
        }

        /// <summary>
        /// A new, empty property the adapter fills in.
        /// </summary>
        protected TranslateProperty TranslatePropInit()
        {
            return new TranslateProperty();
        }

        private static IParameter FirstBuilt(IElement f, List<BuiltInParameter> parameters)
        {
            foreach (BuiltInParameter id in parameters)
            {
                IParameter parameter = f.get_Parameter(id);
                if (parameter == null && f.Document != null)
                {
                    IElement type = TypeOf(f);
                    parameter = type == null ? null : type.get_Parameter(id);
                }
                if (parameter != null && parameter.HasValue)
                {
                    return parameter;
                }
            }
            return null;
        }
    }
}
