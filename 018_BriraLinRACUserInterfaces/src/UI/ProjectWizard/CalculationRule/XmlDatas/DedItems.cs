/*
 * Maps one XML component element whose ItemId integer and SenceList string are both read and
 * written as attributes.
 */
using System.Xml.Serialization;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.XmlDatas
{
    [XmlType]
    public class DedItems
    {
        /// <summary>
        /// 构件id
        /// </summary>
        [XmlAttribute]
        public int ItemId { get; set; }

        /// <summary>
        /// 场景
        /// </summary>
        [XmlAttribute]
        public string SenceList { get; set; }
    }
}
