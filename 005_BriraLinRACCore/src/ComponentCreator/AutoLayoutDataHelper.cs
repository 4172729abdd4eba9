using System.Collections.Generic;
using BriraLin.Framework;
using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Core.ComponentCreator
{
    /// <summary>
    /// The automatic layout rules kept with the active project (its auto-layout data manager).
    /// </summary>
    public static class AutoLayoutDataHelper
    {
        /// <summary>
        /// The constructional-column size rules of the active project; none without an open
        /// project or before any were saved.
        /// </summary>
        public static IList<GouZaoZhuSizeData> GetGouZaoZhuData()
        {
            IRevitModel model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            IList<GouZaoZhuSizeData> datas = model == null || model.AutoLayoutDataManager == null ? null : model.AutoLayoutDataManager.GouZaoZhuSizeDatas;
            return datas ?? new List<GouZaoZhuSizeData>();
        }
    }
}
