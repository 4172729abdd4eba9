using System;
using System.IO;

namespace BriraLin.RAC.ExtensionService.Impl.Utils
{
    /// <summary>
    /// A daily log file with the day its name gives.
    /// </summary>
    public class LogFileEntry
    {
        public DateTime Date { get; set; }

        public FileInfo File { get; set; }
    }
}
