using System;
using System.IO;
using System.Xml.Serialization;

namespace BriraLin.Framework.Utils
{
    /// <summary>
    /// Reads objects from XML files.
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
    }
}
