using System.Xml.Serialization;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.XmlDatas
{
    /// <summary>
    /// RuleValue 0, 1 and 2 select refresh property, set property and set Rebar, as the property
    /// comment states.
    /// </summary>
    [XmlType]
    public class RuleItem
    {
        /// <summary>
        /// ID
        /// </summary>
        [XmlAttribute]
        public int ItemId { get; set; }

        /// <summary>
        /// 值 0刷新属性 1设置属性 2设置Rebar
        /// </summary>
        [XmlAttribute]
        public int RuleValue { get; set; }

        /// <summary>
        /// Read as a double attribute; when the attribute is absent it stays 0.
        /// </summary>
        [XmlAttribute]
        public double Threshold { get; set; }

        /// <summary>
        /// 参数
        /// </summary>
        [XmlAttribute]
        public double Parameter { get; set; }
    }
}
