using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// Adds no members of its own; it exists as a separate type that can be told apart from
    /// ComponentProperty.
    /// </summary>
    public partial class TranslateProperty : ComponentProperty
    {
        public TranslateProperty()
        {
        }

        public TranslateProperty(string code)
            : base(code)
        {
        }

        // The record a component's exchange (IFC) adapters fill: its names and codes, and its sizes
        // in millimetres, its area in square millimetres and its volume in cubic millimetres.

        /// <summary>IFC 实体名（如 IfcColumn）</summary>
        public string IfcName { get; set; }

        /// <summary>IFC 长名称</summary>
        public string IfcLongName { get; set; }

        /// <summary>内部名称</summary>
        public string IntName { get; set; }

        /// <summary>构件编码</summary>
        public string ComponentCode { get; set; }

        /// <summary>标准编码</summary>
        public string StandardCode { get; set; }

        /// <summary>材质</summary>
        public string Material { get; set; }

        /// <summary>截面尺寸（宽x厚）</summary>
        public string StructSectionSize { get; set; }

        /// <summary>间距（宽x厚）</summary>
        public string Space { get; set; }

        /// <summary>高度</summary>
        public double Height { get; set; }

        /// <summary>长度</summary>
        public double Length { get; set; }

        /// <summary>面积</summary>
        public double Area { get; set; }

        /// <summary>体积</summary>
        public double Volume { get; set; }

        /// <summary>结构宽度</summary>
        public double StructWidth { get; set; }

        /// <summary>厚度</summary>
        public double Thickness { get; set; }

        /// <summary>宽度</summary>
        public double Width { get; set; }

        /// <summary>桩长（高度读不出时代替高度）</summary>
        public double PkLength { get; set; }

        // The record a single-property adapter fills: which component and property it answers,
        // the answer as text or as a rule's result, and the name shown for it.

        /// <summary>构件名称</summary>
        public string ComponentName { get; set; }

        /// <summary>属性代码</summary>
        public string PropertyName { get; set; }

        /// <summary>属性值（文本）</summary>
        public string PropertyValue { get; set; }

        /// <summary>显示名称</summary>
        public string ShowName { get; set; }

        /// <summary>规则计算结果</summary>
        public double Result { get; set; }

        /// <summary>规则名称</summary>
        public string RuleName { get; set; }
    }
    /// <summary>
    /// Plain data holder with no checks: every string may be null or empty, and SubType defaults to
    /// the enum's zero value until it is set.
    /// </summary>
    public class ZhuangJiPropertyItem
    {
        /// <summary>
        /// 设备类型编码，用于查询公式
        /// </summary>
        public ZhuangJiType SubType { get; set; }

        /// <summary>
        /// 属性名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 属性编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 属性表达式
        /// </summary>
        public string Expression { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }
    }
    /// <summary>
    /// 中间表对象
    /// </summary>
    public partial class InterResult : ComponentProperty
    {
        /// <summary>
        /// 构架表达式
        /// </summary>
        public string Express { get; set; }
    }
    /// <summary>
    /// 中间表分组对象
    /// </summary>
    public class InterResults
    {
        /// <summary>
        /// 中间表分组集合
        /// </summary>
        public IDictionary<string, InterResult> Results { get; private set; }
        /// <summary>
        /// 构造方法
        /// </summary>
        public InterResults()
        {
            // The dictionary is created here and the setter is private, so Results is never null,
            // but callers may still add, replace or remove entries through it. Keys are compared
            // by ordinal, case-sensitive string equality.
            Results = new Dictionary<string, InterResult>();
        }
        /// <summary>
        /// 获得中间表对象
        /// </summary>
        /// <param name="tmpResultCode">结果集代码</param>
        /// <returns>中间表对象</returns>
        public InterResult GetInterResult(string tmpResultCode)
        {
            // Throws KeyNotFoundException when no entry exists for the code, and
            // ArgumentNullException for a null code; callers that may ask for an absent code
            // should check Results.ContainsKey first.
            return Results[tmpResultCode];
        }
    }
    /// <summary>
    /// 指定属性中间表集合对象
    /// </summary>
    public class PropertyInterResults
    {
        /// <summary>
        /// 属性中间表集合
        /// </summary>
        public IDictionary<string, InterResults> Results { get; private set; }
        /// <summary>
        /// 构造方法
        /// </summary>
        public PropertyInterResults()
        {
            // Keyed by property code, each value groups that property's intermediate results by
            // result code, so a lookup takes two keys: property code, then result code.
            Results = new Dictionary<string, InterResults>();
        }
        /// <summary>
        /// 获得指定属性集合对象
        /// </summary>
        /// <param name="tmpProperty">指定属性Code</param>
        /// <returns>指定属性集合对象</returns>
        public InterResults GetInterResults(string tmpProperty)
        {
            // Throws KeyNotFoundException when the property code has no group, and
            // ArgumentNullException for a null code; nothing is created on a miss.
            return Results[tmpProperty];
        }
    }
    /// <summary>
    /// 属性组对象
    /// </summary>
    public class PropertyGroup
    {
        /// <summary>
        /// 属性组ID
        /// </summary>
        public PropertyGroupID GroupId { get; set; }
        /// <summary>
        /// 属性组名称
        /// </summary>
        public string GroupName { get; set; }
    }
    /// <summary>
    /// 属性元素对象
    /// </summary>
    public partial class PropertyItem
    {
        public PropertyItem()
        {
        }

        /// <summary>
        /// An item known by its key (its code) only.
        /// </summary>
        public PropertyItem(string key)
        {
            Code = key;
        }

        /// <summary>
        /// The key the item is asked for by: its code.
        /// </summary>
        public string Key
        {
            get { return Code; }
        }

        /// <summary>
        /// 属性组id
        /// </summary>
        public PropertyGroupID GroupId { get; set; }
        /// <summary>
        /// 属性id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 所依赖的构件类型
        /// </summary>
        public ComponentType TypeId { get; set; }
        /// <summary>
        /// 属性编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 属性名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 使用单位
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// 属性值类型
        /// </summary>
        public DataType DataType { get; set; }
        /// <summary>
        /// 属性值控件类型
        /// </summary>
        public ControlType ControlType { get; set; }
        /// <summary>
        /// 可填充选项值
        /// </summary>
        public IList<string> PickList { get; set; }
        /// <summary>
        /// 验证表达式
        /// </summary>
        public string ValidateExpr { get; set; }
        /// <summary>
        /// 无效提示语
        /// </summary>
        public string InvalidMsg { get; set; }
        /// <summary>
        /// 提示语
        /// </summary>
        public string HintMsg { get; set; }
        /// <summary>
        /// 顺序索引
        /// </summary>
        public int OrderIndex { get; set; }
        /// <summary>
        /// 是否用于计价表达式
        /// </summary>
        public bool UseInBillRationExp { get; set; }
        /// <summary>
        /// 影响构建图元
        /// </summary>
        public bool AffectDrawChange { get; set; }
        /// <summary>
        /// 谁决定的标识
        /// </summary>
        public WhoDecideFlag WhoDecideFlag { get; set; }
        /// <summary>
        /// 工程量项ID集合，用于关联通过挡土墙高度自动计算工程量项
        /// </summary>
        public IList<int> QuantityItemIdList { get; set; }
        /// <summary>
        /// 根据计算表达式当前属性求得的结果，属性编码作为key，计算结果作为value
        /// </summary>
        public IDictionary<int, string> CalculationExpress { get; set; }
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool IsEnable { get; set; }
        /// <summary>
        /// 是否可编辑
        /// </summary>
        public bool Editable { get; set; }
        /// <summary>
        /// 默认值
        /// </summary>
        public string DefaultValue { get; set; }
        /// <summary>
        /// 对视图可见
        /// </summary>
        public bool Visiable { get; set; }
        /// <summary>
        /// 对应用浏览器可见
        /// </summary>
        public bool VisiableApBrowser { get; set; }
        /// <summary>
        /// 属性类型
        /// </summary>
        public string PropertyType { get; set; }
        private string calculatorAssemblyQualifiedName;
        /// <summary>
        /// 计算器类的程序集限定名: the one given, else (the configuration's items name none) that of the
        /// initialization calculator exported for the item's type and code.
        /// </summary>
        public string CalculatorAssemblyQualifiedName
        {
            get
            {
                var factory = calculatorAssemblyQualifiedName != null || BriraLin.Framework.MefContainer.Container == null ? null
                    : BriraLin.Framework.MefContainer.Container.GetExportedValueOrDefault<BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculatorFactory>();
                return factory == null ? calculatorAssemblyQualifiedName : factory.GetProduct(TypeId, Code).GetType().AssemblyQualifiedName;
            }
            set { calculatorAssemblyQualifiedName = value; }
        }
        /// <summary>
        /// 是否数字型
        /// </summary>
        public bool IsNumerical
        {
            // Derived from DataType on each read with nothing stored, so changing DataType changes
            // this result at once.
            get
            {
                // Only Int and Double count as numeric; any other DataType, including further
                // numeric-looking members the enum may hold, makes this false.
                return this.DataType == BriraLin.RAC.Core.DB.Enum.DataType.Int ||
                     this.DataType == BriraLin.RAC.Core.DB.Enum.DataType.Double;
            }
        }
    }
}
