using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// 属性查看 UI显示 基本单元
    /// </summary>
    public class PropertyShowItem 
    {
        /// <summary>
        /// Value set by the caller; nothing here links it to Code.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 属性类型
        /// </summary>
        public string PropType { get; set; }

        public bool IsCheck { get; set; }
        /// <summary>
        /// 顺序索引
        /// </summary>
        public int OrderIndex { get; set; }
        /// <summary>
        /// 属性类型（与PropType同值）
        /// </summary>
        public string PropertyType
        {
            get { return PropType; }
            set { PropType = value; }
        }
        /// <summary>
        /// 对视图可见
        /// </summary>
        public bool Visiable { get; set; }
        /// <summary>
        /// 对应用浏览器可见
        /// </summary>
        public bool VisiableApBrowser { get; set; }
    }
}
