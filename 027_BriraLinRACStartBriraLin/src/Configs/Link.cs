/*
 * One entry in UpdateConfig.Links, read from XML by XmlSerializer. ID is an attribute, and every
 * other member is a child element of the same name. Product and RevitVersion use types from the
 * AddIns namespace, so their element text must be readable as those types or the whole file fails
 * to load.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using BriraLin.RAC.StartBriraLin.AddIns;

namespace BriraLin.RAC.StartBriraLin.Configs
{
    [XmlType]
    public class Link
    {
        /// <summary>
        /// 链接序号
        /// </summary>
        [XmlAttribute]
        public string ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }

        /// <summary>
        /// 显示文本
        /// </summary>
        public string DisplayName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }

        /// <summary>
        /// 产品类型
        /// </summary>
		public ProductType Product
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }

        /// <summary>
        /// Revit版本
        /// </summary>
		public RevitVersion RevitVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }

        /// <summary>
        /// 版本
        /// </summary>
		public string Version
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }

        /// <summary>
        /// 下载地址
        /// </summary>
		public string URL
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }
    }
}
