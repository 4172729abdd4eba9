using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;

namespace BriraLin.RAC.ExtensionService.Impl.Utils
{
    /// <summary>
    /// Packs files into one zip archive held in memory.
    /// </summary>
    public static class ZipHelper
    {
        /// <summary>
        /// Each file becomes one entry named after the file; the archive's bytes are returned.
        /// </summary>
        public static byte[] ZipFilesToByteArray(IEnumerable<string> filePaths, CompressionOption compressionOption)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (Package package = Package.Open(memoryStream, FileMode.Create))
                {
                    foreach (string filePath in filePaths)
                    {
                        Uri partUri = PackUriHelper.CreatePartUri(new Uri(Path.GetFileName(filePath), UriKind.Relative));
                        PackagePart part = package.CreatePart(partUri, System.Net.Mime.MediaTypeNames.Text.Plain, compressionOption);
                        using (FileStream fileStream = File.OpenRead(filePath))
                        using (Stream partStream = part.GetStream())
                        {
                            fileStream.CopyTo(partStream);
                        }
                    }
                }
                return memoryStream.ToArray();
            }
        }
    }
}
