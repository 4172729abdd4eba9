using System.IO;

namespace BriraLin.RAC.Common.Helpers
{
    /// <summary>Where the add-in runs from.</summary>
    public static class BimConfigUser
    {
        /// <summary>The folder of the add-in's assemblies (its helper libraries sit beside them).</summary>
        public static string ActiveRevitClient
        {
            get { return Path.GetDirectoryName(typeof(BimConfigUser).Assembly.Location); }
        }
    }
}
