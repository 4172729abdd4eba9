/*
 * XML-serializable startup choice of a product type, a Revit version and a seconds value.
 */
using System.Xml.Serialization;
using BriraLin.RAC.StartBriraLin.AddIns;


namespace BriraLin.RAC.StartBriraLin.Configs
{
    [XmlType]
    public class StartInfo
    {
        /// <summary>
        /// XmlSerializer calls this constructor before it reads, so any element missing from the
        /// file keeps 5, Architecture or Revit2014.
        /// </summary>
        public StartInfo()
        {
            this.Second = 5;
            this.ProductType = ProductType.Architecture;
            this.RevitVersion = RevitVersion.Revit2014;
        }

        public ProductType ProductType { get; set; }

        public RevitVersion RevitVersion { get; set; }

        public int Second { get; set; }
    }
}
