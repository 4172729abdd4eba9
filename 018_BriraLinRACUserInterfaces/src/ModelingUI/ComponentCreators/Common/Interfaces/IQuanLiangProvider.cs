using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using System.Collections.Generic;
using RevitDB = Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces
{
    /// <summary>
    /// Ring beam (QuanLiang) layout helpers; offsets are applied at the start and end of the wall
    /// curve.
    /// </summary>
    public interface IQuanLiangProvider : IBaseCommonProvider
    {
        /// <summary>
        /// offset shifts the curve sideways, while startOffset and endOffset trim it along its
        /// length.
        /// </summary>
        IList<ICurve> GetLayoutCurves(ModelInstance wallInstance, double startOffset, double endOffset, double offset);
        /// <summary>
        /// Gives the lowest column on the wall; check IsExistColumnOnWall first when the wall may
        /// have no column.
        /// </summary>
        double GetLowestColumn(ModelInstance wallInstance);
        bool IsExistColumnOnWall(ModelInstance wallInstance);
        /// <summary>
        /// 根据门或窗找出墙面内最高洞顶硬质圈梁高度
        /// </summary>
        /// <param name="wallInstance"></param>
        /// <param name="wallTopHeight"></param>
        /// <returns></returns>
        double GetHighestOpeningOnWall(ModelInstance wallInstance, double wallTopHeight);
        /// <summary>
        /// 得到圈梁/勒脚打断布置参照线（填充线）
        /// </summary>
        /// <param name="wallInstance"></param>
        /// <param name="height"></param>
        /// <param name="wallHeightOffset"></param>
        /// <returns></returns>
        IList<ICurve> GetBrokenLayoutCurves(ModelInstance wallInstance, double height, double wallHeightOffset);
        /// <summary>
        /// 得到勒脚打断布置参照线（填充线）
        /// </summary>
        /// <param name="wallInstance"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        IList<ICurve> GetBrokenLayoutCurves(ModelInstance wallInstance, double height);
        /// <summary>
        /// 得到软质圈梁打断布置参照线
        /// </summary>
        /// <param name="wallInstance"></param>
        /// <param name="height"></param>
        /// <param name="startOffset"></param>
        /// <param name="endOffset"></param>
        /// <returns></returns>
        IList<ICurve> GetTopLayoutCurves(ModelInstance wallInstance, double height, double startOffset, double endOffset);
    }
}
