/*
 * Drawing helpers for linear decorations. Edge lists become model curves, each on a sketch plane
 * that contains its line, and are grouped when more than one is drawn. An n×2 section with a 2×3
 * path is mapped into 3D and extruded through the base class's prism helper. The solids of two
 * elements can be replaced by one element that holds their union.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;
using RAC.Model.Custom;

namespace BriraLin.RAC.ComponentShows.ZhuangShiShows
{
    /// <summary>
    /// 线形装修构件表现基类：装修线画成模型线（成组），截面沿路径拉伸画成自由形体，两个形体可合并为一个。
    /// </summary>
    public abstract class ZhuangShiLineShow : ZhuangShiBaseShow
    {
        /// <summary>
        /// 把装修线画成模型线（每条线在过它的竖直平面上；竖直的线在过它的 X 向平面上），多条时成组；没有线时为null。
        /// </summary>
        protected IElement ControlDimensionWhenSketch(ModelInstance instance, IDocument document, List<LineModel> lineModel)
        {
            var curves = new List<IModelCurve>();
            foreach (var line in lineModel ?? new List<LineModel>())
            {
                var start = line.Start.ToXYZ();
                var end = line.End.ToXYZ();
                // Lines shorter than the application's short-curve tolerance are skipped, which
                // drops a zero-length edge such as the one a single-point outline produces.
                if (start.DistanceTo(end) < CreationApplication.ShortCurveTolerance)
                {
                    continue;
                }
                var direction = (end - start).Normalize();
                // Crossing the direction with Z gives a horizontal normal perpendicular to the
                // line, so the plane through start contains the line. For a vertical line this
                // cross product is zero, so X is used instead.
                var normal = direction.CrossProduct(XYZ.BasisZ);
                if (normal.IsZeroLength())
                {
                    normal = direction.CrossProduct(XYZ.BasisX);
                }
                var sketchPlane = CreationApplication.NewSketchPlane(document, CreationApplication.NewPlane(normal.Normalize(), start));
                curves.Add(document.Create.NewModelCurve(CreationApplication.NewLineBound(start, end), sketchPlane));
            }
            // When nothing is drawn the result is null, one curve is returned as it is, and two or
            // more are grouped by their ids.
            if (curves.Count == 0)
            {
                return null;
            }
            if (curves.Count == 1)
            {
                return curves[0];
            }
            return CreationApplication.NewGroup(document, curves.Select(c => c.Id).ToList());
        }

        /// <summary>
        /// 截面沿路径拉伸画成自由形体。截面每行是（路径左侧水平方向的距离，竖直高度），放在 sketchPlanePoint 处；
        /// 路径两行是起点和终点，拉伸长度为路径长度。
        /// </summary>
        protected IElement ControlDimensionWhenExtrudeFromProfile(ModelInstance instance, IDocument document, XYZ sketchPlanePoint, double[,] section, double[,] path)
        {
            var start = new XYZ(path[0, 0], path[0, 1], path[0, 2]);
            var end = new XYZ(path[1, 0], path[1, 1], path[1, 2]);
            var direction = (end - start).Normalize();
            // Example: a path from (0,0,0) to (2,0,0) gives direction +X and left +Y. A row
            // (−0.02, 0.1) then maps to sketchPlanePoint + (0, −0.02, 0.1), and the prism is 2
            // long.
            var left = XYZ.BasisZ.CrossProduct(direction).Normalize();
            var points = new List<XYZ>();
            for (var i = 0; i < section.GetLength(0); i++)
            {
                points.Add(sketchPlanePoint + left * section[i, 0] + XYZ.BasisZ * section[i, 1]);
            }
            return CreateElement(document, CreatePrism(points, direction, start.DistanceTo(end)));
        }

        /// <summary>
        /// 两个自由形体合并为一个：取两者实体的并集画成新图元，删去原来的两个。
        /// </summary>
        protected IElement ControlDimensionWhenSolidUnion(IElement first, IElement second)
        {
            if (first == null || second == null)
            {
                // When one element is missing, the other is returned unchanged; when both are
                // missing, the result is null.
                return first ?? second;
            }
            var document = first.Document;
            var solids = GetSolids(first).Concat(GetSolids(second)).ToList();
            if (solids.Count == 0)
            {
                // If neither element yields a solid, first is returned and both elements stay in
                // the document.
                return first;
            }
            var union = solids[0];
            for (var i = 1; i < solids.Count; i++)
            {
                // The solids are folded into one, left to right: ((s0 ∪ s1) ∪ s2) and so on.
                union = BooleanOperationsUtils.ExecuteBooleanOperation(union, solids[i], BooleanOperationsType.Union);
            }
            var element = CreateElement(document, union);
            // Both source elements are deleted after the union element has been created from their
            // geometry.
            document.Delete(new List<IElementId> { first.Id, second.Id });
            return element;
        }

        private IEnumerable<ISolid> GetSolids(IElement element)
        {
            var geometry = element.get_Geometry(CreationApplication.NewOptions());
            // Solids of zero volume are left out so they do not enter the union.
            return geometry == null ? Enumerable.Empty<ISolid>() : geometry.OfType<ISolid>().Where(s => s.Volume > 0.0);
        }
    }
}
