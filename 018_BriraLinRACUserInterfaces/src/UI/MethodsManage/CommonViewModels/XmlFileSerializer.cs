using System.ComponentModel.Composition;
using System.IO;
using System.Xml.Serialization;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    /// <summary>
    /// Writes an object to a file as XML.
    /// </summary>
    [Export(typeof(ISerializer))]
    public class XmlFileSerializer : ISerializer
    {
        public void Serialize<T>(T value, string fileName)
        {
            using (var stream = File.Create(fileName))
                new XmlSerializer(typeof(T)).Serialize(stream, value);
        }
    }
}
