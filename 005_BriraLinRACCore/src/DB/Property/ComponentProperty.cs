using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Property
{
	/// <summary>
	/// 属性定义
	/// </summary>
	public abstract class ComponentProperty
	{
		/// <summary>
		/// A property without a code yet; subclasses that are built member by member start here.
		/// </summary>
		protected ComponentProperty()
		{
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="string">属性编码</param>
		/// <returns>无返回值</returns>
		/// <remarks></remarks>
		protected ComponentProperty(string code)
		{
			Code = code;
		}
		
		/// <summary>
		/// 克隆
		/// </summary>
		/// <returns>无返回值</returns>
		/// <remarks></remarks>
		protected ComponentProperty(ComponentProperty property)
		{
			// Copies Code, Text and Value only; fields added by subclasses are not copied here.
			Code = property.Code;
			Text = property.Text;
			Value = property.Value;
		}

		/// <summary>
		/// 属性编码
		/// </summary>
		public string Code { get; private set; }

		/// <summary>
		/// 属性的计算结果（一个属性的各部分各一个），和属性的复合枚举（由几部分组成的属性才有）。
		/// </summary>
		public System.Collections.Generic.IList<InterResult> Result { get; set; }

		public System.Collections.Generic.IList<string> ComplexEnums { get; set; }

		/// <summary>
		/// 源属性值；非源属性，能够Text与Value同时设置时，该字段没有意义
		/// </summary>
		public string Text { get; set; }

		/// <summary>
		/// 属性值
		/// </summary>
		public double Value { get; set; }

		/// <summary>
		/// 属性名称
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// The schedule view the property is listed under (a TypeView name), where a schedule lists it.
		/// </summary>
		public string BelongView { get; set; }

		/// <summary>
		/// Whether the schedule shows the property.
		/// </summary>
		public bool IsChecked { get; set; }

		/// <summary>
		/// The component the schedule lists the property for.
		/// </summary>
		public BriraLin.RAC.Core.DB.Component.Defines.ComponentDefine Component { get; set; }
	}
}
