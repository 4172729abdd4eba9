using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.LinkDocument.Models
{
    /// <summary>
    /// 链接文件在 Revit 文件中的状态，此函数用作显示链接文件的 Revit 文件的属性时使用。
    /// </summary>
    public class RevitLinkDocStatus
    {
        /// <summary>
        /// 链接文档的类型，仅当被链接的文档已载入 Revit 文件中是，此属性才不会为 Null。
        /// </summary>
        public IRevitLinkType RevitLinkType { get; set; }

        /// <summary>
        /// 链接文档的类型的 Id，如果链接的类型不在此 Revit 文件中，此属性的值为 InvalidElementId。
        /// </summary>
        public IElementId RevitLinkTypeId 
        {
            // Derived on each read from RevitLinkType, so setting the type also changes this id.
            get 
            {
                // Callers get InvalidElementId rather than null when the link type is not loaded,
                // so they can compare ids without a null check.
                return RevitLinkType != null ? RevitLinkType.Id : new BriraLin.RvtWrapper.DB.ElementId(-1);
            }
        }

        /// <summary>
        /// 被链接文档的实例，仅当被链接的文档已载入且不是被用作外链是，此属性才不会为 Null。
        /// </summary>
        public IRevitLinkInstance RevitLinkInstance { get; set; }

        /// <summary>
        /// 链接文件的路径
        /// </summary>
        public string FileName { get; set; }
    }
}
