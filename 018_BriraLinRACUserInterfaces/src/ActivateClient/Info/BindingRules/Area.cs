/*
 * Serializable XML data for one named area and its provinces. The parameterless constructor gives
 * XmlSerializer an instance with an empty province list, while the two-argument constructor stores
 * the caller's list reference exactly as passed, null included.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace ActivateClient.Info.BindingRules
{
    [XmlType]
    public class Area
    {
        string areaName;
        List<Province> areaProvinces;
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.areaName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.areaName = value; }
        }
        public List<Province> Provinces
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.areaProvinces; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.areaProvinces = value; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Area(string name, List<Province> province)
        {
            this.Name = name;
            this.Provinces = province;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Area()
        {
            // Starting with an empty list lets provinces be added without a null check; Name stays
            // null until it is set.
            this.Provinces = new List<Province>();
        }
    }
}
