using System;
using System.IO;
using System.Xml.Serialization;
using BriraLin.RAC.Core;
using BriraLin.RAC.StartBriraLin.Setting;

namespace BriraLin.RAC.StartBriraLin
{
    /// <summary>
    /// Checks the installed version configuration (Version.config) before the launcher starts.
    /// </summary>
    public class CSwareVerconfig
    {
        /// <summary>No version configuration at the path.</summary>
        public const Int32 ERR_NOCONFIG = -1;
        /// <summary>The configuration holds no usable version or year.</summary>
        public const Int32 ERR_BADCONFIG = -2;
        /// <summary>The configured year differs from the one asked for.</summary>
        public const Int32 ERR_OUTOFRANGE = -3;

        private readonly bool m_bThrow;

        /// <summary>
        /// With bThrow false a configuration that can't be read gives ERR_BADCONFIG; with true the
        /// read error is thrown.
        /// </summary>
        public CSwareVerconfig(bool bThrow)
        {
            m_bThrow = bThrow;
        }

        /// <summary>
        /// Where the version configuration is looked for.
        /// </summary>
        public string GetLocPath()
        {
            return StartSetting.VersionPath;
        }

        /// <summary>
        /// Reads the version configuration at strPath and checks its year against iYear (-1 takes
        /// any year). On success the year is packed into the high 16 bits and the major version
        /// number into the low 16 bits, e.g. 0x07DF0001 for year 2015, version 1.x; a failure gives
        /// one of the negative ERR_ codes.
        /// </summary>
        public Int32 IsVerInrange(Int32 iYear, string strPath)
        {
            if (string.IsNullOrEmpty(strPath) || !File.Exists(strPath))
            {
                return ERR_NOCONFIG;
            }
            ProjectVersion projectVersion;
            try
            {
                using (var reader = new StreamReader(strPath))
                {
                    projectVersion = new XmlSerializer(typeof(ProjectVersion)).Deserialize(reader) as ProjectVersion;
                }
            }
            catch (Exception)
            {
                if (m_bThrow) throw;
                return ERR_BADCONFIG;
            }
            Version version;
            if (projectVersion == null || !Version.TryParse(projectVersion.Version, out version)
                || projectVersion.Year <= 0 || projectVersion.Year > Int16.MaxValue || version.Major > Int16.MaxValue)
            {
                return ERR_BADCONFIG;
            }
            if (iYear >= 0 && iYear != projectVersion.Year)
            {
                return ERR_OUTOFRANGE;
            }
            return (projectVersion.Year << 16) | version.Major;
        }
    }
}
