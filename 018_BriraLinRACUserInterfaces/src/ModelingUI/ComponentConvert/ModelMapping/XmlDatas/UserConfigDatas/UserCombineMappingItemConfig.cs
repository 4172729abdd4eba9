/*
 * One combined type, keyed by the UniqueId attribute, whose solids each get their own mapping
 * entry in SolidMappingItems.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.XmlDatas.UserConfigDatas
{
    [XmlType]
    public class UserCombineMappingItemConfig
    {
        #region 组合类型
        /// <summary>
        /// Nothing here checks that UniqueId is set or is distinct across the entries of a
        /// UserCombineMappingConfig.
        /// </summary>
        private string uniqueId;
        [XmlAttribute]
        public string UniqueId
        {
            get { return uniqueId; }
            set { uniqueId = value; }
        }
        #endregion

        /// <summary>
        /// Entries are told apart by their SolidIndex, and this class enforces neither distinct
        /// indices nor any order.
        /// </summary>
        private List<UserSolidMappingItemConfig> solidMappingItems;

        public List<UserSolidMappingItemConfig> SolidMappingItems
        {
            get { return solidMappingItems; }
            set { solidMappingItems = value; }
        }
    }
}
