using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Core.RevitModel
{
    /// <summary>
    /// The members shared by host and linked models: the path and the document.
    /// </summary>
    public interface IRevitModelBase
    {
        /// <summary>
        /// 文档文件名称
        /// </summary>
        string PathName { get; }

        /// <summary>
        /// Revit文档
        /// </summary>
        IDocument ModelDoc { get; }
    }
}
