/*
 * Maps one XML function entry whose KeyWord and Explain strings are both carried as attributes of
 * the element.
 */
using System.Xml.Serialization;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.XmlDatas
{
    [XmlType]
    public class Function
    {
        /// <summary>
        /// 名称
        /// </summary>
        [XmlAttribute]
        public string KeyWord { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        [XmlAttribute]
        public string Explain { get; set; }
    }
}
