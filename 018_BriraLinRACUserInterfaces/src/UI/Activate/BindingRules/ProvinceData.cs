/*
 * Holds a province name with its city names for XML serialization; the city list starts empty
 * rather than null.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Activate.BindingRules
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using BriraLin.Framework.Utils;

    [XmlType]
    public class ProvinceData
    {
        public ProvinceData()
        {
			this.Citys = new List<string>();
        }
        public string Name { get; set; }
        public List<string> Citys { get; set; }
    }
}
