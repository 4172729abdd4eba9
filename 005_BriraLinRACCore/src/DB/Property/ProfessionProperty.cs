using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Property
{
	/// <summary>
	/// 属性定义
	/// </summary>
	public class ProfessionProperty : ComponentProperty
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="string">属性编码</param>
		/// <returns>无返回值</returns>
		/// <remarks></remarks>
		public ProfessionProperty(string code)
			:base(code)
		{
			// New properties take their string value straight from the text unless a caller turns
			// this off.
			IsValueFromText = true;
		}

		/// <summary>
		/// A property shown under a display name: its code, the type of its value, its text (else its
		/// default text) and its unit (kept as the named value "Unit").
		/// </summary>
		public ProfessionProperty(string name, string code, System.Type valueType, string text, string defaultText, string unit)
			: this(code)
		{
			Name = name;
			ValueType = valueType;
			Text = string.IsNullOrEmpty(text) ? defaultText : text;
			SetValue("Unit", unit);
		}

		/// <summary>The type of the property's value (string, double ...); null when not given.</summary>
		public System.Type ValueType { get; set; }

		/// <summary>Whether the property is shown but can't be edited.</summary>
		public bool IsOnlyRead { get; set; }

		/// <summary>
		/// 标识是否直接复制文本框作为字符串型值
		/// </summary>
		public bool IsValueFromText { get; set; }

		private readonly System.Collections.Generic.IDictionary<string, object> _values =
			new System.Collections.Generic.Dictionary<string, object>();

		/// <summary>
		/// A named value of the property (a parameter the adapter read or set); null when never set.
		/// </summary>
		public object this[string name]
		{
			get
			{
				object value;
				return _values.TryGetValue(name, out value) ? value : null;
			}
			set { _values[name] = value; }
		}

		/// <summary>
		/// Sets a named value, replacing any earlier one.
		/// </summary>
		public void SetValue(string name, object value)
		{
			_values[name] = value;
		}
	}
}
