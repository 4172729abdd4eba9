using System.IO;
using System.Linq;

namespace BriraLin.RAC.Common.Helpers
{
    public static class IOUtilites
    {
        /// <summary>The name with the characters a file name may not hold replaced by '_'.</summary>
        public static string GenerateName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return string.Empty;
            var invalid = Path.GetInvalidFileNameChars();
            return new string(name.Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }
    }
}
