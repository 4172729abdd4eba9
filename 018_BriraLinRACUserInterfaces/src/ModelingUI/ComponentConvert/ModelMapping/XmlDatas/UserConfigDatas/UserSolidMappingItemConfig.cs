/*
 * The mapping chosen for a single solid of a combined type, pairing the solid's position with a
 * ConstructItem.
 */
using System.Xml.Serialization;

using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.XmlDatas.DefaultConfigDatas;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.XmlDatas.UserConfigDatas
{
    [XmlType]
    public class UserSolidMappingItemConfig
    {
        #region Solid索引
        /// <summary>
        /// An int attribute that keeps the default value 0 when it is missing from the XML. Nothing
        /// here checks it against the number of solids the type actually has.
        /// </summary>
        private int solidIndex;
        [XmlAttribute]
        public int SolidIndex
        {
            get { return solidIndex; }
            set { solidIndex = value; }
        }
        #endregion

        #region 映射情况
        /// <summary>
        /// A null value is omitted when serialized, and reads back as null.
        /// </summary>
        private ConstructItem matchConstruct;
        public ConstructItem MatchConstruct
        {
            get { return matchConstruct; }
            set { matchConstruct = value; }
        }
        #endregion
    }
}
