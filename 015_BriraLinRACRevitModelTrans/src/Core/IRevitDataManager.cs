using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Modeling.Core.RevitModelTrans.Core
{
    /// <summary>
    /// Revit数据查询：当前文档的元素、标高和类型
    /// </summary>
    public interface IRevitDataManager
    {
        /// <summary>
        /// 当前文档的元素
        /// </summary>
        IList<IElement> GetCurrentDocElements();

        /// <summary>
        /// 当前文档的标高
        /// </summary>
        IList<IElement> GetCurrentDocLevels();

        /// <summary>
        /// 元素类型，按名称分组
        /// </summary>
        IDictionary<String, IList<IElement>> GetElementTypes(Boolean fitCriteria);

        /// <summary>
        /// 可创建构件且有类别名称的全部元素
        /// </summary>
        IList<IElement> GetAllElements();

        /// <summary>
        /// 当前工程：其构件、楼层等管理器
        /// </summary>
        IRevitModel Workspace { get; }

        /// <summary>
        /// 当前分析的模型：其Revit文档
        /// </summary>
        IRevitModel AnalysisModel { get; }
    }
}
