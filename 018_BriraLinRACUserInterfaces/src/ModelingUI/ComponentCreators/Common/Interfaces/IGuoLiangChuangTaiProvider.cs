using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.Core.DB;
using RevitDB = Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service;
using BriraLin.RAC.Core.DB.Component.Types;


namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces
{
    /// <summary>
    /// Adds lintel and sill (GuoLiang / ChuangTai) layout helpers; distances and midpoints depend
    /// on the component type passed.
    /// </summary>
    public interface IGuoLiangChuangTaiProvider : IBaseCommonProvider
    {
        /// <summary>
        /// 获取洞口中间位置点
        /// </summary>
        /// <param name="aInfo"></param>
        /// <param name="bInfo"></param>
        /// <param name="lcomponentType"></param>
        /// <returns></returns>
        XYZ GetMiddlePoint(ModelInstanceWithOpeningInfo aInfo, ModelInstanceWithOpeningInfo bInfo, ComponentType lcomponentType);
        /// <summary>
        /// 获取两个洞口连续时的构件个数
        /// </summary>
        /// <param name="count"></param>
        /// <param name="instanceInfoList"></param>
        /// <param name="unitLayoutWidth"></param>
        /// <returns></returns>
        int GetContinueInstanceNumber(int count, IList<ModelInstanceWithOpeningInfo> instanceInfoList, double unitLayoutWidth);
        /// <summary>
        /// 获取洞与洞之间的距离
        /// </summary>
        /// <param name="aInfo"></param>
        /// <param name="bInfo"></param>
        /// <param name="lcomponentType"></param>
        /// <returns></returns>
        double GetInstanceDistance(ModelInstanceWithOpeningInfo aInfo, ModelInstanceWithOpeningInfo bInfo, ComponentType lcomponentType);
        /// <summary>
        /// 获取国梁默认布置位置信息
        /// </summary>
        /// <param name="referenceCurve"></param>
        /// <param name="lDoorPoint"></param>
        /// <param name="wallWidth"></param>
        /// <param name="nt"></param>
        /// <param name="Offset"></param>
        /// <returns></returns>
        ICurve GetLayoutCurve(ICurve referenceCurve, XYZ lDoorPoint, double wallWidth, double nt, double Offset = 0);
    }
}
