using System.IO;
using System.Linq;
using System.Reflection;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Models
{
    /// <summary>
    /// Files installed beside the add-in, by folder and name.
    /// </summary>
    public class FileProvider
    {
        /// <summary>
        /// The path of the file or folder of that name (with any extension) in the folder beside the
        /// add-in; null when it is not installed.
        /// </summary>
        public string GetResource(string folder, string name)
        {
            string directory = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? string.Empty, folder);
            if (!Directory.Exists(directory))
            {
                return null;
            }
            string exact = Path.Combine(directory, name);
            if (File.Exists(exact) || Directory.Exists(exact))
            {
                return exact;
            }
            return Directory.GetFileSystemEntries(directory, name + ".*").FirstOrDefault();
        }
    }
}
