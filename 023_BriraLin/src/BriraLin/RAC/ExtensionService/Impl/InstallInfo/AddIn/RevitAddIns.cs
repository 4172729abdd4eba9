/*
 * XML-serializable root that holds the manifest's AddIn entries and starts with an empty list.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    [XmlType]
    public class RevitAddIns
    {
        private List<AddIn> m_AddIns;
        /// <summary>
        /// Each item is written as a repeated AddIn element directly under the root, with no
        /// wrapper element.
        /// </summary>
        [XmlElement("AddIn")]
        public List<AddIn> AddIns
        {
            get { return this.m_AddIns; }
            set { this.m_AddIns = value; }
        }
        public RevitAddIns()
        {
            this.m_AddIns = new List<AddIn>();
        }
    }
}
