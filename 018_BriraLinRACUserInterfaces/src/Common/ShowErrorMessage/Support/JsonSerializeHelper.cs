using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace BriraLin.RAC.UserInterfaces.Common.Helpers
{
    /// <summary>Writes an object's public properties as JSON.</summary>
    public static class JsonSerializeHelper
    {
        public static string Serialize<T>(T value)
        {
            using (var stream = new MemoryStream())
            {
                new DataContractJsonSerializer(typeof(T)).WriteObject(stream, value);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
