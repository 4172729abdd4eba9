using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.Core.DB;
using RevitDB = Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.Addins.Services.RevitNotify;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces
{
    /// <summary>
    /// Adds the constructional-column (GouZaoZhu) layout helpers to the shared provider.
    /// </summary>
    public interface IGouZaoZhuProvider : IBaseCommonProvider
    {
        /// <summary>
        /// 获取构造柱之下的墙的打断曲线
        /// </summary>
        /// <param name="wallInstance">墙</param>
        /// <param name="toLeft">true表示返回折线曲线，见测试图一</param>
        /// <param name="toRight">true表示返回直线曲线，见测试图二</param>
        /// <returns></returns>
        IList<ICurve> GetBrokenCurvesInWall(ModelInstance wallInstance, bool toLeft, bool toRight);
        /// <summary>
        /// 获取构造柱高度
        /// </summary>
        /// <param name="wallInstance"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        double GetZhuHeight(ModelInstance wallInstance, ModelInstanceWithOpeningInfo info);
        /// <summary>
        /// 获取端头构造柱族实例点位置信息
        /// </summary>
        /// <param name="basePoint">构造柱点位置信息</param>
        /// <param name="wallInstance">墙实例</param>
        /// <param name="offsetValue">墙实例偏移值</param>
        /// <param name="wallWidth">墙宽</param>
        /// <param name="info">构造柱构件族实例信息</param>
        /// <param name="isLayoutInside">是否布置在内墙</param>
        /// <returns></returns>
        XYZ GetDuanTouGouZaoZhuInstancePoint(XYZ basePoint, ModelInstance wallInstance, double offsetValue, double wallWidth, ModelInstance info, bool isLayoutInside = false);
        /// <summary>
        /// 获取墙面上所有门窗洞口位置点(包括占位符)
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        IList<XYZ> GetDoorWindowsPointInWall(ModelInstance wall);
        /// <summary>
        /// 得到所有距离点的最近距离,不含距离为0的值(构造柱中距离均为直线距离，故此处只实现了直线的情况)
        /// </summary>
        /// <param name="baseCurve"></param>
        /// <param name="basePoints"></param>
        /// <param name="isDuanTou"></param>
        /// <returns></returns>
        double GetNearestPoint(ICurve baseCurve, IList<XYZ> basePoints, bool isDuanTou);
        /// <summary>
        /// 得到直线与平面的夹角（弧度表示）
        /// </summary>
        /// <param name="line"></param>
        /// <param name="normal"></param>
        /// <returns></returns>
        double GetAngleToPlane(ICurve line, XYZ normal);
        /// <summary>
        /// 获取平面上的一个点
        /// </summary>
        /// <param name="ptAPlanerPoint"></param>
        /// <param name="ptE"></param>
        /// <returns></returns>
        XYZ GetPlanerDirection(XYZ ptAPlanerPoint, XYZ ptE);
        /// <summary>
        /// 在线上取点集, nPointCount >= 2，布置位置与线长成正相关
        /// </summary>
        /// <param name="nPointCount"></param>
        /// <param name="ptLine0"></param>
        /// <param name="ptLine1"></param>
        /// <returns></returns>
        IList<XYZ> SetLocationPointsInLine(int nPointCount, XYZ ptLine0, XYZ ptLine1);
        /// <summary>
        /// 在圆弧上取点集, nPointCount >= 2, 布置位置与线长成正相关
        /// </summary>
        /// <param name="nPointCount"></param>
        /// <param name="arc"></param>
        /// <returns></returns>
        IList<XYZ> SetLocationPointsInArc(int nPointCount, IArc arc);
        /// <summary>
        /// Column location points on the wall; IsColumnInOpening tests one such point against the
        /// openings.
        /// </summary>
        IList<XYZ> GetAllColumnLocationPoints(ModelInstance wallInstance);
        /// <summary>
        /// 判断选中的柱子是否位于门窗洞内(包括占位符)
        /// </summary>
        /// <param name="wallInstance"></param>
        /// <param name="columnLocation"></param>
        /// <returns></returns>
        bool IsColumnInOpening(ModelInstance wallInstance, XYZ columnLocation);
    }
}
