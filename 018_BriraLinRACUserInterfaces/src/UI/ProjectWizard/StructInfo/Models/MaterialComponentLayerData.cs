using System.Collections.Generic;
using System.Xml.Serialization;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Models
{
    /// <summary>
    ///材质构造层绝对位置对应参数类
    /// </summary>
    public class LayerParameter
    {
        /// <summary>
        /// 构造层参数字典
        /// </summary>
        [XmlElement("Tab")]
        public List<Tab> TabList { get; set; }
    }

    /// <summary>
    /// 构造层参数
    /// </summary>
    public class Tab
    {
        #region
        /// <summary>
        /// 构造层名称
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }
        /// <summary>
        /// 同材料材质组件对应于构造层的TCL参数
        /// </summary>
        [XmlElement("TCL")]
        public List<TclData> TclDataList { get; set; }
        /// <summary>
        /// 墙幕材质组件对应于构造层的CLMC
        /// </summary>
        [XmlElement("CLMC")]
        public List<QtclData> QtclDataList { get; set; }
        /// <summary>
        /// 构造层对应的勾缝材料材质组件JDFF
        /// </summary>
        [XmlElement("JDFF")]
        public List<JdffData> JdffDataList { get; set; }
        #endregion
    }
    /// <summary>
    /// 构造层参数
    /// </summary>
    public class TclData
    {
        /// <summary>
        /// 参与的构造层matlaid字符组成 （_分割；0,1,2lib）
        /// </summary>
        [XmlAttribute("components")]
        public string Components { get; set; }
        /// <summary>
        /// 构造层名字字符组成（_分割）
        /// </summary>
        [XmlAttribute("layers")]
        public string Layers { get; set; }
        /// <summary>
        /// 基本构造：构造
        /// </summary>
        [XmlAttribute("jbzz")]
        public string Jbzz { get; set; }
        /// <summary>
        /// 区段
        /// </summary>
        [XmlAttribute("qdGrade")]
        public string QdGrade { get; set; }
        /// <summary>
        /// 材料名称
        /// </summary>
        [XmlAttribute("clName")]
        public string ClName { get; set; }
    }
    /// <summary>
    /// 金属墙面材质组件对应于构造层的QTCL参数
    /// </summary>
    public class QtclData
    {
        /// <summary>
        /// 参与的金属幕墙构造层matlaid字符组成 （_分割；0,1,2lib）
        /// </summary>
        [XmlAttribute("components")]
        public string Components { get; set; }
        /// <summary>
        /// 参与的金属幕墙构造层名字字符组成（_分割）
        /// </summary>
        [XmlAttribute("layers")]
        public string Layers { get; set; }
        /// <summary>
        /// 竖料名称
        /// </summary>
        [XmlAttribute("sjName")]
        public string SjName { get; set; }
        /// <summary>
        /// 竖料区段
        /// </summary>
        [XmlAttribute("sjGrade")]
        public string SjGrade { get; set; }
        /// <summary>
        /// 横料名称
        /// </summary>
        [XmlAttribute("qtName")]
        public string QtName { get; set; }
    }
}
