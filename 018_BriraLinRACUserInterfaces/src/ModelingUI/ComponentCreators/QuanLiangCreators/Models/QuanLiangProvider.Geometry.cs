using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Models
{
    /// <summary>
    /// The wall geometry the ring-beam layout reads (heights in mm, points in model units): a wall's
    /// sketch is its location line; the base curves of a beam are the wall's location lines.
    /// </summary>
    public partial class QuanLiangProvider
    {
        public bool IsExistColumnOnWall(ModelInstance wallInstance)
        {
            ModelInstance wall = wallInstance.GetHost() ?? wallInstance;
            return GetAllColumns(wall).Count > 0;
        }

        /// <summary>
        /// The highest top (mm) of the wall's doors, windows and holes that stays under the wall's
        /// top; zero when the wall has none.
        /// </summary>
        public double GetHighestOpeningOnWall(ModelInstance wallInstance, double wallTopHeight)
        {
            var tops = GetDoorOrWindowWithInfoInWall(wallInstance)
                .Select(o => o.ModelInstance.Instance.get_BoundingBox(null))
                .Where(b => b != null)
                .Select(b => ToMm(b.Max.Z))
                .Where(top => top <= wallTopHeight)
                .ToList();
            return tops.Count == 0 ? 0.0 : tops.Max();
        }

        /// <summary>
        /// The plinth's (勒脚) layout lines broken at the columns: those of the ring beam at that
        /// height with no change of thickness.
        /// </summary>
        public IList<ICurve> GetBrokenLayoutCurves(ModelInstance wallInstance, double height)
        {
            return GetBrokenLayoutCurves(wallInstance, height, 0.0);
        }

        /// <summary>
        /// Whether the sketch curve stands at or under that height (mm).
        /// </summary>
        private bool GetLocationElevation(ICurve curve, double height)
        {
            return ToMm(System.Math.Min(curve.GetEndPoint(0).Z, curve.GetEndPoint(1).Z)) <= height;
        }

        /// <summary>
        /// Where the sketch curve's successor starts: the curve's end.
        /// </summary>
        private static XYZ GetSketchStartPoint(ICurve curve)
        {
            return curve.GetEndPoint(1);
        }

        /// <summary>
        /// The curves a beam of that width (mm) is laid along in the wall: the wall's location lines,
        /// moved to the exterior face of the wall (less half the beam) when toExterior is set.
        /// </summary>
        private IList<ICurve> GetSketchBaseCurves(ModelInstance container, double width, double componentWidth, bool toExterior)
        {
            IList<ICurve> curves = container.GetSketchCurves();
            var wall = container.Instance as IWall;
            if (!toExterior || wall == null || wall.Orientation == null)
            {
                return curves;
            }
            double offset = MmTo((componentWidth - width) / 2.0);
            return curves.Select(c => c.CreateOffset(offset, new XYZ(0.0, 0.0, 1.0))).ToList();
        }

        private double WallWidth(ModelInstance container)
        {
            return GetWallWidth(container);
        }

        /// <summary>
        /// The columns that stand in the wall (the elements a beam of it is broken at).
        /// </summary>
        private IList<ModelInstance> GetExtendBoundingElems(ModelInstance container, double thickMore, double thickLess)
        {
            return GetAllColumns(container);
        }

        /// <summary>
        /// The middle of the component's box, at its bottom.
        /// </summary>
        private XYZ GetCenterPointOfContainer(ModelInstance container)
        {
            IBoundingBoxXYZ box = container.Instance.get_BoundingBox(null);
            return new XYZ((box.Min.X + box.Max.X) / 2.0, (box.Min.Y + box.Max.Y) / 2.0, box.Min.Z);
        }

        /// <summary>
        /// The line through the bottom of the column's box along its longer side.
        /// </summary>
        private ICurve GetBottomCurveOfContainer(ModelInstance column)
        {
            IBoundingBoxXYZ box = column.Instance == null ? null : column.Instance.get_BoundingBox(null);
            if (box == null || CreationApplication == null)
            {
                return null;
            }
            double midX = (box.Min.X + box.Max.X) / 2.0, midY = (box.Min.Y + box.Max.Y) / 2.0;
            return box.Max.X - box.Min.X >= box.Max.Y - box.Min.Y
                ? CreationApplication.NewLineBound(new XYZ(box.Min.X, midY, box.Min.Z), new XYZ(box.Max.X, midY, box.Min.Z))
                : CreationApplication.NewLineBound(new XYZ(midX, box.Min.Y, box.Min.Z), new XYZ(midX, box.Max.Y, box.Min.Z));
        }

        private static double CalculateParameter(ICurve curve, XYZ point)
        {
            return curve.Project(point).Parameter;
        }

        /// <summary>
        /// The plane of the host's top (its box's top, facing up).
        /// </summary>
        private IPlane GetTopFacePlane(ModelInstance host)
        {
            IBoundingBoxXYZ box = host == null || host.Instance == null ? null : host.Instance.get_BoundingBox(null);
            return box == null || CreationApplication == null ? null
                : CreationApplication.NewPlane(new XYZ(0.0, 0.0, 1.0), new XYZ(box.Min.X, box.Min.Y, box.Max.Z));
        }

        /// <summary>
        /// The architectural columns that meet the host.
        /// </summary>
        private IList<ModelInstance> GetColumnInfo(ModelInstance host)
        {
            return GetAllColumns(host).Where(c => !IsStructural(c)).ToList();
        }

        /// <summary>
        /// The structural columns that meet the host.
        /// </summary>
        private IList<ModelInstance> GetStructuralColumnInfo(ModelInstance host)
        {
            return GetAllColumns(host).Where(IsStructural).ToList();
        }

        private static bool IsStructural(ModelInstance column)
        {
            return column.Instance.Category != null && column.Instance.Category.Id.IntegerValue == (int)BuiltInCategory.OST_StructuralColumns;
        }
    }
}
