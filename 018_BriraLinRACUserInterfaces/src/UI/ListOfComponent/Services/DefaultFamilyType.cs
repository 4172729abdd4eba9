/*
 * Holds one configuration entry that links a BIM category to a Revit category and type, read and
 * written by XmlSerializer as attributes of the same names. LinkRevit decides whether the
 * component helpers use the entry at all.
 */
using System.Xml.Serialization;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.Services
{
    /// <summary>
    /// With no Equals override, two instances compare by reference, which is how Distinct and
    /// dictionary keys in CreateComponentTypeHelp treat them.
    /// </summary>
    public class DefaultFamilyType
    {
        private string m_bimCategory;

        [XmlAttribute("BimCategory")]
        public string BimCategory
        {
            get { return m_bimCategory; }
            set { m_bimCategory = value; }
        }

        private bool m_linkRevit;

        [XmlAttribute("LinkRevit")]
        public bool LinkRevit
        {
            get { return m_linkRevit; }
            set { m_linkRevit = value; }
        }
        private BuiltInCategory m_revitCategory;

        [XmlAttribute("RevitCategory")]
        public BuiltInCategory RevitCategory
        {
            get { return m_revitCategory; }
            set { m_revitCategory = value; }
        }
        private RevitType m_revitType;

        [XmlAttribute("RevitType")]
        public RevitType RevitType
        {
            get { return m_revitType; }
            set { m_revitType = value; }
        }
    }
}
