/*
 * Defines XML-serializable result records, where a property result carries a code, text and
 * numeric value plus a nested list of intermediate results with the same three fields.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


namespace BriraLin.RAC.IOServices.ProjectService.ProjectConfigService
{
    [XmlType]
    public class PropertyResult
    {
        [XmlAttribute]
        public string Code { get; set; }
        [XmlAttribute]
        public string Text { get; set; }
        [XmlAttribute]
        public double Value { get; set; }
        /// <summary>
        /// XmlSerializer writes this list as a child element holding one element per entry, unlike
        /// the attribute-mapped members above.
        /// </summary>
        public List<InterResult> InterResults { get; set; }
    }

    [XmlType]
    public class InterResult
    {
        [XmlAttribute]
        public string Code { get; set; }
        [XmlAttribute]
        public string Text { get; set; }
        [XmlAttribute]
        public double Value { get; set; }
    }
}
