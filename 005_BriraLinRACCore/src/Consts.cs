/*
 * Holds folder, file and logging names as compile-time constants, plus one helper that turns any
 * text into a fixed 16-byte MD5 digest; no state is kept, so members can be used in any order.
 */
using System.Security.Cryptography;
using System.Text;

namespace BriraLin.RAC.Core
{
    /// <summary>
    /// Names of the folders and configuration files the add-in reads, and the product name.
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// These are const, so their values are copied into every assembly that reads them;
        /// renaming a folder or file here needs those assemblies rebuilt too.
        /// </summary>
        public const string ProductName = "BriraLinRac";

        // Folders
        public const string DevBIMCConfigsFolderName = "Data";
        public const string BIMCWebRuleFolderName = "Rules";
        public const string ResourcesFolderName = "Resources";
        public const string UserFolderName = "User";
        public const string LogFolderName = "Log";

        // Configuration files
        public const string DatabaseConfigFileName = "BIMCConfig.db";
        public const string VersionConfigFileName = "Version.config";
        public const string CopyrightConfigFileName = "Copyright.config.xml";
        public const string MappingConfigFileName = "Mapping.config";
        public const string CombineCvtConfigFileName = "CombineConvert.config";
        public const string ProvinceIdConfigFileName = "ProvinceId.config";
        public const string ParticularTypeConfigFileName = "ParticularType.config";
        public const string AutoSaveConfigFileName = "AutoSave.config";
        public const string BIMCResourceConfigFileName = "BIMCResource.config";
        public const string ConvertRuleFileName = "ConvertRule.db";
        public const string UserBehaviorsFileName = "UserBehaviors.db";

        // Logging
        public const string LogConfigFileName = "RacLogConfig.xml";
        public const string LogConfigTagName = "log4net";
        public const string LogEnvironmentVariable = "BRIRALINRACLOG";

        /// <summary>
        /// The MD5 hash of the text's UTF-8 bytes (16 bytes); a null text hashes as empty.
        /// </summary>
        public static byte[] GetHashKey(string text)
        {
            // Each call makes and disposes its own MD5 instance, so concurrent callers never share
            // one hashing object.
            using (var md5 = MD5.Create())
            {
                // Null and empty text hash alike, so both give the same key; any input yields
                // exactly 16 bytes.
                return md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
            }
        }
    }
}
