/*
 * Generic helpers that read and write a class instance as XML with XmlSerializer, turning every
 * failure into a return value rather than an exception.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace BriraLin.RAC.StartBriraLin.Utils
{
    public static class XmlUtils<T> where T : class
    {
        public static T Deserialize(string path)
        {
            var result = default(T);
            try
            {
                // A missing file returns null without any attempt to read.
                if (File.Exists(path))
                {
                    using (var reader = new StreamReader(path))
                    {
                        var serializer = new XmlSerializer(typeof(T));
                        result = serializer.Deserialize(reader) as T;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Null also results from any exception while reading, such as malformed XML.
            return result;
        }


        public static bool Serialize(T source, string path)
        {
            var succeeded = true;
            try
            {
                var directoryPath = Path.GetDirectoryName(path);
                if (directoryPath != null && !Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }

                var fileInfo = new FileInfo(path);
                if (!fileInfo.Directory.Exists)
                {
                    fileInfo.Directory.Create();
                }

                // FileMode.Create replaces an existing file, truncating any old content.
                using (var writer = new FileStream(path, FileMode.Create))
                {
                    var serializer = new XmlSerializer(typeof(T));
                    serializer.Serialize(writer, source);
                }

            }
            catch (Exception)
            {
                // Any exception, including one from creating the folder, gives false rather than
                // propagating.
                succeeded = false;
            }
            return succeeded;
        }

    }
}
