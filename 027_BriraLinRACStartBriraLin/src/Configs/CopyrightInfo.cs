using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace BriraLin.RAC.StartBriraLin.Configs
{
    [XmlType]
    public class CopyrightInfo
    {
        /// <summary>
        /// 保护者
        /// </summary>
        public string ProtectedBy
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }

        /// <summary>
        /// 版权
        /// </summary>
        public string CopyrightBy
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }

        /// <summary>
        /// 定义描述
        /// </summary>
        public string Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }

        /// <summary>
        /// 合作伙伴名
        /// </summary>
		public string PartnerName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }

        /// <summary>
        /// 闪现路径
        /// </summary>
		public string SplashPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }

        /// <summary>
        /// 合作伙伴代码
        /// </summary>
		public string PartnerCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }

        /// <summary>
        /// 品牌名称
        /// </summary>
		public string BrandName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }

        /// <summary>
        /// 套装名称
        /// </summary>
		public string SuiteName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }

        /// <summary>
        /// 短的名称
        /// </summary>
		public string ShortName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }

        /// <summary>
        /// BriraLin选项卡
        /// </summary>
        public string RibbonTab
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
	}
}
