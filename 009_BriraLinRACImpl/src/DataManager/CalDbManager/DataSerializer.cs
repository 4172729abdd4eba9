using System.IO;
using System.Xml.Serialization;

namespace BriraLin.RAC.Impl.DataManager.CalDbManager
{
    /// <summary>
    /// Reads a value written by XmlSerializer from a file.
    /// </summary>
    internal static class DataSerializer
    {
        /// <summary>
        /// The value the file holds; the default of T when there is no such file.
        /// </summary>
        public static T XMLDeserializeData<T>(string filePath)
        {
            if (!File.Exists(filePath))
                return default(T);
            using (var stream = File.OpenRead(filePath))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
