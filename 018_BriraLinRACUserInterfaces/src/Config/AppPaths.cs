using System.IO;
using System.Runtime.CompilerServices;
using StringResources;
using BriraLin.RAC.Core;
using BriraLinInfo = BriraLin.RAC.Core.BriraLinInfo;

namespace Config
{
	/// <summary>
	/// All values are fixed once, on first use of the class.
	/// </summary>
	internal static class AppPaths
	{
		public static readonly string ConfigsFolder;

		public static readonly string UserFolder;

		public static readonly string UserSettingsPath;

		public static readonly string UserDataPath;

		public static readonly string UserCachePath;

		public static readonly string ConfigFilePath;

		public static readonly string HelpText;

		public static readonly string ContractInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static AppPaths()
		{
			ConfigsFolder = CoreSetting.ConfigsFolder;
			UserFolder = CoreSetting.UserFolder;
			// User settings, data and cache paths sit under UserFolder; the config file sits under
			// ConfigsFolder.
			UserSettingsPath = Path.Combine(UserFolder, StringTable.Get(106694));
			UserDataPath = Path.Combine(UserFolder, StringTable.Get(106720));
			UserCachePath = Path.Combine(UserFolder, StringTable.Get(106736));
			ConfigFilePath = Path.Combine(ConfigsFolder, StringTable.Get(106754));
			HelpText = StringTable.Get(106786);
			ContractInfo = string.Format(StringTable.Get(106812), BriraLinInfo.BriraLinInfos.Copyright.QQGroup, BriraLinInfo.BriraLinInfos.Copyright.Telephone, BriraLinInfo.BriraLinInfos.Copyright.Email);
		}
	}
}
