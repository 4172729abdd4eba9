using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace BriraLin.RAC.StartBriraLin.Configs
{
    /// <summary>
    /// Points to another config file by a path relative to the config folder.
    /// </summary>
    [XmlType]
    public class ConfigData
    {
        /// <summary>
        /// 配置路径
        /// </summary>
        public string ConfigPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }
    }
}
