/*
 * Product version record that ConfigManager loads from StartSetting.VersionPath. Version and Date
 * are public fields rather than properties, but XmlSerializer reads both kinds as child elements.
 * Year is an int, so its element must hold a whole number or the file fails to load.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace BriraLin.RAC.StartBriraLin.Configs
{
    [XmlType]
    public class ProjectVersion
    {
        public string Version;
        public string Date;

        /// <summary>
        /// 年份版本
        /// </summary>
		public int Year
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }
        /// <summary>
        /// 补丁版本名称
        /// </summary>
		public string PatchName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }
        /// <summary>
        /// 补丁版本号
        /// </summary>
		public string PatchNumber
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }
        /// <summary>
        /// 产品代码
        /// </summary>
		public string ProductCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
	}
}
