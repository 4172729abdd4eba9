/*
 * Describes a named rule with a flag, a library code and a library id, shaped for XML
 * serialization.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Activate.BindingRules
{
    using System.Xml.Serialization;

    using BriraLin.Framework.Utils;

    [XmlType]
    public class Rule
    {
        public Rule(string name, bool isQd)
        {
            this.Name = name;
            this.IsQd = isQd;
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances; it leaves every
        /// property at its default.
        /// </summary>
        public Rule()
        {
        }

        public string Name { get; set; }

        public bool IsQd { get; set; }

        public string LibraryCode { get; set; }

        public int LibraryId { get; set; }
    }
}
