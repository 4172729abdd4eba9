/*
 * One user mapping that identifies an element by three name strings stored as XML attributes and
 * records the ConstructItem chosen for it.
 */
using System.Xml.Serialization;

using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.XmlDatas.DefaultConfigDatas;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.XmlDatas.UserConfigDatas
{
    [XmlType]
    public class UserMappingItemConfig
    {
        #region 族名称
        /// <summary>
        /// The three names are plain strings with no validation, so a match depends on the text
        /// agreeing exactly with what the reading code compares it against.
        /// </summary>
        string elementName;
        [XmlAttribute]
        public string ElementName
        {
            get { return elementName; }
            set { elementName = value; }
        }
        #endregion

        #region 族类型名称
        string familyName;
        [XmlAttribute]
        public string FamilyName
        {
            get { return familyName; }
            set { familyName = value; }
        }
        #endregion

        #region 种类名称
        string categoryName;
        [XmlAttribute]
        public string CategoryName
        {
            get { return categoryName; }
            set { categoryName = value; }
        }
        #endregion

        #region 映射情况
        /// <summary>
        /// With no XmlAttribute mark, this is written as a nested element. By XmlSerializer's
        /// default, a null value is left out of the output.
        /// </summary>
        ConstructItem matchConstruct;
        public ConstructItem MatchConstruct
        {
            get { return matchConstruct; }
            set { matchConstruct = value; }
        }
        #endregion
    }

}
