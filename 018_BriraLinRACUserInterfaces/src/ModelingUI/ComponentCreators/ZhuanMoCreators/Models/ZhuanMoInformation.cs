/*
 * Builds a ZhuanMo family instance from a set of location faces and curves. CreateZhuanMo loads
 * the family and takes its first type, then places an instance at the origin on the active view's
 * level. It picks the location whose face X axis is closest in angle to the constraint face's X
 * axis. Inside RepeatTransactions it first makes a sketch plane from the last location's curve. It
 * then sizes, rotates and moves the instance onto the matched location's first curve.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.Common.SketchOps;
using BriraLin.RAC.UserInterfaces.ComScripting.ComUtilities;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.General;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuanMoCreators.Models
{
    /// <summary>
    /// 转模信息
    /// </summary>
    public partial class ZhuanMoInformation
    {
        /// <summary>
        /// 转模宽度
        /// </summary>
        public double ZhuanMoWidth { get; set; }
        /// <summary>
        /// 转模高度
        /// </summary>
        public double ZhuanMoHeight { get; set; }
        /// <summary>
        /// 宿主
        /// </summary>
        public ModelInstance HostInstance { get; set; }
        /// <summary>
        /// 位置信息
        /// </summary>
        public IList<LocationInformation> LocationInfos { get; set; }

        /// <summary>
        /// 创建转模
        /// </summary>
        public IFamilyInstance CreateZhuanMo(ModelInstance model, IDocument document, IFace constraintFace)
        {
            var resultSymbol = CreateFamilyType(document);
            // If no type is found, creation ends before any instance is placed.
            if (resultSymbol == null) return null;

            // The origin is only a starting point, because ResetPlacementToFaceCore moves the
            // instance later.
            var resultFamilyInstance = document.NewFamilyInstance(new XYZ(0, 0, 0), resultSymbol, document.ActiveView.GenLevel.As<ILevel>());
            if (resultFamilyInstance == null) return null;

            // Made into a list so its positions match LocationInfos and the index found below.
            var faceLocationInfos = LocationInfos
                .Select(a => new { FaceCurves=GetCurves(a.LocationFace), Locations=a})
                .ToList();

            var xs = LocationInfos.Select(a => a.LocationFace.GetPlane().XVec.ToXYZ()).ToList();
            // The smallest angle between the constraint face's X axis and any location face's X
            // axis.
            var matchXs = xs.Select(a => constraintFace.GetPlane().XVec.AngleBetween(a.ToVector()))
                .OrderBy(a => a).First();
            // The location face whose X axis gives that smallest angle is the one matched.
            var index = xs.FindIndex(a => constraintFace.GetPlane().XVec.AngleBetween(a.ToVector()) == matchXs);
            // The adjustment is applied to the last entry's curves, whichever index matched.
            GeometryUtil.AdjustCurvesCopied(index, faceLocationInfos.Last().FaceCurves);
            var matchedLocationInfo = faceLocationInfos[index];
            
            DocumentService.Instance.CurrentDocument.RepeatTransactions(
                () => CurveUtilForComScripting.CreateSketchPlane(document, faceLocationInfos.Last().Locations.LocationCurve),
                () => ResetPlacementToFaceCore(resultFamilyInstance, matchedLocationInfo.FaceCurves[0], matchedLocationInfo.Locations.LocationFace as IPlanarFace, this.ZhuanMoWidth)
                );

            return resultFamilyInstance;
        }

        /// <summary>
        /// 创建转模族
        /// </summary>
        private IFamilySymbol CreateFamilyType(IDocument document)
        {
            var family = document.LoadFamily(FilePath.ZHUANMO_PATH)
                .NotNull($"加载转模族失败：{FilePath.ZHUANMO_PATH}");

            // Takes the first type whose family equals the loaded one, or null if there is none,
            // which CreateZhuanMo treats as failure.
            var resultSymbol = document
                .Find(new BriraLin.RvtWrapper.Core.General.ElementFilter().OfClass(typeof (IFamilySymbol)))
                .Select(a => a.As<IFamilySymbol>())
                .Where(a => a.Family.Equals(family))
                .FirstOrDefault();

            return resultSymbol;
        }

        /// <summary>
        /// 获取Curves
        /// </summary>
        private IList<ICurve> GetCurves(IFace face)
        {
            return CommonUtil.GetCurves(face);
        }

        /// <summary>
        /// 重设族实例放置的位置核心部分
        /// </summary>
        private void ResetPlacementToFaceCore(IFamilyInstance resultFamilyInstance, ICurve curve, IPlanarFace face, double width)
        {
            SetFamilyLengthParameter(resultFamilyInstance, this.ZhuanMoHeight, ZhuanMoCreateHelper.HEIGHT);
            // For example, a width of 200 gives a screen width of 220, while the origin offset
            // below is fixed at 10.
            SetFamilyLengthParameter(resultFamilyInstance, width + 20.0d, ZhuanMoCreateHelper.SCREEN_WIDTH); //宽度比墙厚大
            SetFamilyLengthParameter(resultFamilyInstance, 10.0d, ZhuanMoCreateHelper.ORIGIN_OFFSET);

            var sketchLinesZH = curve.GetLines();

            resultFamilyInstance.SetParameterValue("Level", true);

            // The rotation axis runs through the first line's start point raised to ZhuanMoHeight,
            // along that line's direction, so the instance turns about the same point it is moved
            // to next.
            resultFamilyInstance.Rotate(
                sketchLinesZH[0].StartPoint.SetZ(this.ZhuanMoHeight),
                sketchLinesZH[0].Direction,
                face.GetPlane().ZVec.CrossProduct(face.GetPlane().GetOrigin().SubtractXYZ(face.GetPlane().PickPoint).AngleAgainstXAxis() + System.Math.PI / 2).AngleAgainstXAxis());

            resultFamilyInstance.Location.As<ILocationPoint>().Move(sketchLinesZH[0].StartPoint.SetZ(this.ZhuanMoHeight));
        }

        /// <summary>
        /// 设置族长度参数
        /// </summary>
        private void SetFamilyLengthParameter(IFamilyInstance familyInstance, double value, ZhuanMoCreateHelper.ParametersXXX paramXXX)
        {
            // The enum value is used as an index into strList, so the enum's order must match the
            // order of the parameter names in the list.
            var heightParam = familyInstance.GetParameter(ZhuanMoCreateHelper.strList[(int)paramXXX]);
            heightParam.Set(value);
        }
    }
}
