using System;
using System.IO;
using System.Linq;
using System.Text;

namespace BriraLin.RAC.Impl.DataManager.ProjectManager
{
    /// <summary>
    /// One storey as the layer manager writes it into a string: elevation, height, base flag, name, the
    /// Revit level's id, the storey's id and its building area.
    /// </summary>
    public class LayerRuleUit
    {
        public double Elevation { get; set; }
        public double Height { get; set; }
        public bool IsBase { get; set; }
        public string Name { get; set; }
        public string RevitId { get; set; }
        public Guid levelid { get; set; }
        public double BuildingArea { get; set; }
        public string UnitName { get; set; }
    }

    /// <summary>
    /// Writes a value of T to an XML string and reads it back.
    /// </summary>
    internal class XmlSerializer<T>
    {
        private readonly System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));

        public string SerializeClass(T value)
        {
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, value);
                return writer.ToString();
            }
        }

        public Stream StringToStream(string xml)
        {
            // The string is written as UTF-16 (its declaration says so), so it is read back as UTF-16.
            return new MemoryStream(Encoding.Unicode.GetPreamble().Concat(Encoding.Unicode.GetBytes(xml)).ToArray());
        }

        public T Load(Stream stream)
        {
            using (stream)
            {
                return (T)serializer.Deserialize(stream);
            }
        }
    }
}
