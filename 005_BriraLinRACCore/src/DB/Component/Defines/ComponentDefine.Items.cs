using System;
using System.Collections.Generic;
using System.Globalization;

namespace BriraLin.RAC.Core.DB.Component.Defines
{
    /// <summary>
    /// An item of a define's code (its second, third ... item), when the define has it.
    /// </summary>
    public class DefineItem<T>
    {
        public DefineItem(bool hasValue, T value)
        {
            HasValue = hasValue;
            Value = value;
        }

        public bool HasValue { get; private set; }

        public T Value { get; private set; }

        public static bool operator ==(DefineItem<T> a, DefineItem<T> b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            return a.HasValue == b.HasValue && EqualityComparer<T>.Default.Equals(a.Value, b.Value);
        }

        public static bool operator !=(DefineItem<T> a, DefineItem<T> b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return this == obj as DefineItem<T>;
        }

        public override int GetHashCode()
        {
            return HasValue ? EqualityComparer<T>.Default.GetHashCode(Value) : 0;
        }
    }

    /// <summary>
    /// The items of a define's code by name (its material and spec, its second, third, fourth and
    /// fifth item), as the mould and fitting creators read them.
    /// </summary>
    public partial class ComponentDefine
    {
        private readonly IDictionary<string, object> m_items = new Dictionary<string, object>();

        /// <summary>
        /// Sets an item of the define's code.
        /// </summary>
        public void SetDefine(string item, object value)
        {
            m_items[item] = value;
        }

        /// <summary>
        /// The item's value as text (null when the define has none).
        /// </summary>
        public string GetDefine(string item)
        {
            object value;
            return m_items.TryGetValue(item, out value) && value != null ? Convert.ToString(value, CultureInfo.InvariantCulture) : null;
        }

        public string SencondItem
        {
            get { return GetDefine("Second"); }
            set { SetDefine("Second", value); }
        }

        public string ThirdItem
        {
            get { return GetDefine("Third"); }
            set { SetDefine("Third", value); }
        }
    }

    public partial class ModelDefine
    {
        private ComponentDefine m_bimComponentDefine;

        /// <summary>
        /// A define made for its items only (no element, no category).
        /// </summary>
        public ModelDefine()
            : this(null, Guid.Empty, Types.ComponentType.Null)
        {
        }

        /// <summary>
        /// The define whose code items the define goes by: itself, unless another was given.
        /// </summary>
        public ComponentDefine BIMComponentDefine
        {
            get { return m_bimComponentDefine ?? this; }
        }

        public ComponentDefine TheBIMComponentDefine
        {
            get { return m_bimComponentDefine; }
            set { m_bimComponentDefine = value; }
        }

        public DefineItem<int> Second
        {
            get { return IntItem("Second"); }
        }

        public DefineItem<int> Third
        {
            get { return IntItem("Third"); }
        }

        public DefineItem<string> Forth
        {
            get
            {
                string text = BIMComponentDefine.GetDefine("Forth");
                return new DefineItem<string>(text != null, text);
            }
        }

        public DefineItem<int> Fifth
        {
            get { return IntItem("Fifth"); }
        }

        /// <summary>
        /// The id of the define's material and spec.
        /// </summary>
        public DefineItem<string> LPT_MaterialAndSpec_ID
        {
            get
            {
                string text = BIMComponentDefine.GetDefine("LPT_MaterialAndSpec_ID");
                return new DefineItem<string>(text != null, text);
            }
        }

        private DefineItem<int> IntItem(string item)
        {
            int value;
            string text = BIMComponentDefine.GetDefine(item);
            bool has = int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            return new DefineItem<int>(has, value);
        }
    }
}
