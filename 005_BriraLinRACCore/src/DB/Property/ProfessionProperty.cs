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
	}
}
