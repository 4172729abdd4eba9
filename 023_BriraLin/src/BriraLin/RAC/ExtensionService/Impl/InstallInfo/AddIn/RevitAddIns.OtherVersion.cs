/*
 * Manifest root for XmlSerializer: each list entry maps to a repeated AddIn element, and the
 * constructor starts the list empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    [XmlType]
    public class RevitAddIns
    {
        public RevitAddIns()  
        {
            this.AddIns = new List<AddIn>();
        }

        /// AddIn property
        [XmlElement("AddIn")]
        public List<AddIn> AddIns { get; set; }
    }
}
