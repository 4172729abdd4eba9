using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>
    /// A property an adapter reports: its name and its value as text.
    /// </summary>
    public class PropDescriptorModel : ICloneable
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// The family values of an element (its parameters by name, as text) and the property read
    /// from them.
    /// </summary>
    public abstract partial class BasePropAdapter
    {
        protected const string Name_Height = "高度";
        protected const string Name_Depth = "深度";
        protected const string Name_Volume = "体积";
        protected const string Name_Diameter = "直径";

        private readonly List<PropDescriptorModel> needContentPropertys = new List<PropDescriptorModel>();

        /// <summary>
        /// The properties the adapter reports besides its own (none unless a subclass adds them).
        /// </summary>
        protected IList<PropDescriptorModel> NeedContentPropertys
        {
            get { return needContentPropertys; }
        }

        /// <summary>
        /// The element's parameters by name, those of its type first and its own over them: numbers
        /// in the property's units (lengths in millimetres) as text, text as it is.
        /// </summary>
        protected static Dictionary<string, string> GetPropertyFromFamily(IElement f)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            IElement type = TypeOf(f);
            foreach (IElement source in new[] { type, f }.Where(e => e != null && e.Parameters != null))
            {
                foreach (IParameter parameter in source.Parameters.Where(p => p.Definition != null && p.HasValue))
                {
                    values[parameter.Definition.Name] = parameter.StorageType == StorageType.String
                        ? parameter.AsString()
                        : ParameterValue(parameter).ToString(CultureInfo.InvariantCulture);
                }
            }
            return values;
        }

        /// <summary>
        /// The family values of the element's sub-part (its n-th nested component, from 1); empty when
        /// it has no such part.
        /// </summary>
        protected static Dictionary<string, string> GetComponentSubClassPropValueDictionary(IElement f, int n)
        {
            IFamilyInstance instance = f as IFamilyInstance;
            IElementId id = instance == null ? null : instance.GetSubComponentIds().Skip(n - 1).FirstOrDefault();
            IElement part = id == null ? null : f.Document.GetElement(id);
            return part == null ? new Dictionary<string, string>() : GetPropertyFromFamily(part);
        }

        /// <summary>
        /// The property this adapter is exported for, read from the family values under the
        /// property's name (or else its code); null when they hold no value for it.
        /// </summary>
        protected TranslateProperty mappingCompProps(Dictionary<string, string> compProps)
        {
            ComponentExportAttribute key = (ComponentExportAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ComponentExportAttribute));
            PropertyItem item = key == null || ComponentGroupManager == null ? null : ComponentGroupManager.GetProperty(key.ComponentType, key.Code);
            string code = item != null ? item.Code : key == null ? null : key.Code;
            string text;
            if (code == null || !((item != null && compProps.TryGetValue(item.Name ?? string.Empty, out text)) || compProps.TryGetValue(code, out text)) || string.IsNullOrEmpty(text))
            {
                return null;
            }
            double number;
            return new TranslateProperty(code)
            {
                Name = item == null ? code : item.Name,
                Text = text,
                Value = double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : 0
            };
        }
    }
}
