namespace BriraLin.RAC.UserInterfaces.UI.Activate.BindingRules
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// The choices of the activation request form, read from its config file.
    /// </summary>
    [XmlType("RequestConfigData")]
    public class RequestConfigData
    {
        public RequestConfigData()
        {
            this.Industrys = new Industrys();
            this.Professionals = new Professionals();
            this.Provinces = new Provinces();
        }

        public Industrys Industrys { get; set; }

        public Professionals Professionals { get; set; }

        public Provinces Provinces { get; set; }
    }

    [XmlType("Industrys")]
    public class Industrys
    {
        public Industrys()
        {
            this.IndustryNames = new List<string>();
        }

        public List<string> IndustryNames { get; set; }
    }

    [XmlType("Professionals")]
    public class Professionals
    {
        public Professionals()
        {
            this.ProfessionalNames = new List<string>();
        }

        public List<string> ProfessionalNames { get; set; }
    }

    [XmlType("Provinces")]
    public class Provinces
    {
        public Provinces()
        {
            this.InnerProvinces = new List<ProvinceData>();
        }

        public List<ProvinceData> InnerProvinces { get; set; }
    }
}
