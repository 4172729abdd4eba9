/*
 * XML-serializable rule describing one software activation permission: a name, a flag, and a
 * library code and id.
 */
using System.Xml.Serialization;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.BindingRules
{
    /// <summary>
    /// 软件开通权限表达规则 
    /// </summary>
    [XmlType]
    public class Rule
    {
        public string Name { get; set; }
        public bool IsQd { get; set; }
        public string LibraryCode { get; set; }
        public int LibraryId { get; set; }

        /// <summary>
        /// Only Name and IsQd are set here; LibraryCode stays null and LibraryId 0 until assigned.
        /// </summary>
        public Rule(string name, bool isQd)
        {
            Name = name;
            IsQd = isQd;
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances when
        /// deserializing.
        /// </summary>
        public Rule() { }
    }
}
