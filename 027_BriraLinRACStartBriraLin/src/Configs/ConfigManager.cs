using System.Runtime.CompilerServices;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.BriraLinInfo;
using BriraLin.RAC.StartBriraLin.AddIns;
using BriraLin.RAC.StartBriraLin.Configs.UpdateConfigs;
using BriraLin.RAC.StartBriraLin.Setting;
using BriraLin.RAC.StartBriraLin.Utils;

namespace BriraLin.RAC.StartBriraLin.Configs
{
    public class ConfigManager
    {
        #region 配置文件路径
        /// <summary>
        /// Both paths are resolved once in the static constructor, before any instance or property
        /// is used.
        /// </summary>
        static readonly string UpdateLinksPath;
        static readonly string CopyrightConfigPath;

        #endregion
        #region private field

		private static ConfigManager _instance;
        private UpdateConfig _updateConfig;
        private CopyrightInfo _copyrightInfo;
        private StartInfo _startInfo;
        private ProjectVersion _projectVersion;
        private AddInData _addInData;
        #endregion

        #region public field
        /// <summary>
        /// Created on the first access and returned on every later one.
        /// </summary>
        public static ConfigManager Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_instance == null)
                {
                    _instance = new ConfigManager();
                }
                return _instance;
            }
        }
        #endregion

        #region 构造函数
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ConfigManager()
        {
        }
        #endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ConfigManager()
        {
            // Only file names are given here, and StartSetting.GetConfigPath turns each into the
            // path that is read.
            UpdateLinksPath = StartSetting.GetConfigPath("UpdateLinks.config.xml");
            CopyrightConfigPath = StartSetting.GetConfigPath("Copyright.config.xml");
        }

        #region UpdateConfig
        public UpdateConfig UpdateConfig
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                if (_updateConfig == null)
                {
                    _updateConfig = XmlUtils<UpdateConfig>.Deserialize(UpdateLinksPath);
                }
                return _updateConfig;
            }
        }


        #endregion
        #region CopyrightInfo
        public CopyrightInfo CopyrightInfo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                if (_copyrightInfo == null)
                {
                    ConfigData configDataInfo = XmlUtils<ConfigData>.Deserialize(CopyrightConfigPath);
                    if (configDataInfo != null)
                    {
                        // ConfigPath goes through GetConfigPath like the other file names before
                        // the second file is deserialized.
                        _copyrightInfo = XmlUtils<CopyrightInfo>.Deserialize(StartSetting.GetConfigPath(configDataInfo.ConfigPath));
                    }
                }
                return _copyrightInfo;
            }
        }

        #endregion
        #region StartInfo
        public StartInfo StartInfo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                if (_startInfo == null)
                {
                    _startInfo = XmlUtils<StartInfo>.Deserialize(StartSetting.StartInfoPath);
                }
                return _startInfo;
            }
        }

        #endregion
        #region 项目版本
        public ProjectVersion ProjectVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                if (_projectVersion == null)
                {
                    _projectVersion = XmlUtils<ProjectVersion>.Deserialize(StartSetting.VersionPath);
                }
                return _projectVersion;
            }
        }

        #endregion
        #region AddInData
        public AddInData AddInData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                if (_addInData == null)
                {
                    _addInData = XmlUtils<AddInData>.Deserialize(StartSetting.RevitSupportVersionConfigPath);
                }
                return _addInData;
            }
        }

        #endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveStartInfo(StartInfo startInfo)
        {
            // The cache is replaced before the null check. Passing null therefore clears the
            // cached StartInfo without touching the file, and the next read loads it from disk
            // again.
            this._startInfo = startInfo;
            if (startInfo == null)
            {
                return;
            }
            XmlUtils<StartInfo>.Serialize(startInfo, StartSetting.StartInfoPath);
        }
    }
}
