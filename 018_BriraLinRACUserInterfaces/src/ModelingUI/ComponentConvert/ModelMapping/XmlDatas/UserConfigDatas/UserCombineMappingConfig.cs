/*
 * A serializable container for the user's combined-type mappings, in which XmlSerializer writes
 * CombineMappingItems as child elements, one UserCombineMappingItemConfig per entry.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.XmlDatas.UserConfigDatas
{
    [XmlType]
    public class UserCombineMappingConfig
    {
        private List<UserCombineMappingItemConfig> combineMappingItems;

        public List<UserCombineMappingItemConfig> CombineMappingItems
        {
            get { return combineMappingItems; }
            set { combineMappingItems = value; }
        }
    }
}
