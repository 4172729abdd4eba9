/*
 * Defines the shape of the ribbon XML handled by XmlSerializer: a RibbonConfig root lists Ribbon
 * elements, each Ribbon has a Name attribute and Panel children, and SplitButton adds
 * PullDownPushButton children to ButtonBase.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.Addins.Ribbon.XmlData
{
    [XmlType]
	public class Ribbon
	{
        private string name;
        /// <summary>
        /// Stays null until assigned, so callers that build a Ribbon in code must set Panels before
        /// reading it.
        /// </summary>
        private List<Panel> panels;

        [XmlAttribute("Name")]
		public string Name {
			get {
                return this.name;
			}
			set {
				this.name = value;
			}
		}

		/// <summary>
		/// Putting XmlElement on a list makes each Panel a direct child of Ribbon, with no wrapping
		/// Panels element.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Panel")]
		public List<Panel> Panels
        {
			get {
                return this.panels;
			}
			set {
				this.panels =value;
			}
		}
	}

    [XmlType]
	public class RibbonConfig
	{
        private List<Ribbon> ribbons;

		[System.Xml.Serialization.XmlElementAttribute("Ribbon")]
		public System.Collections.Generic.List<Ribbon> Ribbons
        {
			get {
                return this.ribbons;
			}
			set {
				this.ribbons =value;
			}
		}
    }

    [XmlType]
    public class SplitButton : ButtonBase
    {
        private List<PullDownPushButton> pullDownPushButtons;

        [XmlElement("PullDownPushButton")]
        public List<PullDownPushButton> PullDownPushButtons {
            get
            {
                return this.pullDownPushButtons;
            }
            set
            {
                this.pullDownPushButtons = value;
            }
        }
    }
}
