/*
 * A serializable list of per-element user mappings, each a UserMappingItemConfig written as a
 * child element by XmlSerializer.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.XmlDatas.UserConfigDatas
{
    [XmlType]
    public class UserMappingConfig
    {
        private List<UserMappingItemConfig> mappingItems;
        public List<UserMappingItemConfig> MappingItems
        {
            get { return mappingItems; }
            set { mappingItems = value; }
        }
    }
}
