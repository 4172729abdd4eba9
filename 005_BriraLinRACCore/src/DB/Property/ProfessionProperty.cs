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
