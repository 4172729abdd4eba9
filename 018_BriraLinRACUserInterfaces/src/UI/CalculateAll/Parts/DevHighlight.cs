using System.IO;

namespace BriraLin.RAC.Core.Common
{
    /// <summary>
    /// The highlight of the components a graphic check takes: it is drawn by the extension add-in the
    /// dialog names at its start.
    /// </summary>
    public static class DevHighlight
    {
        /// <summary>
        /// The extension add-in's path when it is there; null before Initialize or without it.
        /// </summary>
        public static string AddinPath { get; private set; }

        public static void Initialize(string addinPath)
        {
            AddinPath = File.Exists(addinPath) ? addinPath : null;
        }
    }
}
