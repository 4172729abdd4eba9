using System;
using System.IO;
using System.Xml.Serialization;

namespace BriraLin.Framework.Utils
{
    /// <summary>
    /// Reads and writes objects as XML files.
    /// </summary>
    public static class XmlUtils<T> where T : class
    {
        /// <summary>
        /// The object the file holds; null when the file is missing or is not such an object.
        /// </summary>
        public static T ImportFromXml(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            try
            {
                using (var stream = File.OpenRead(path))
                {
                    return new XmlSerializer(typeof(T)).Deserialize(stream) as T;
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the object to the file, opened with the given mode.
        /// </summary>
        public static void ExportToXml(T value, string path, FileMode mode)
        {
            using (var stream = new FileStream(path, mode, FileAccess.Write))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, value);
            }
        }
    }
}
