using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Modeling.Core.RevitModelTrans.Core
{
    /// <summary>
    /// Revit元素到构件的映射管理（构件列表窗格取其Revit元素）
    /// </summary>
    public interface IRevitMappingManager
    {
        /// <summary>
        /// 映射所涉及的Revit元素
        /// </summary>
        IList<IElement> GetRvtElements();
    }
}
