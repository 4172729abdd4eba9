/*
 * Instance classes carry a decoration component's input: boundaries, a wall-face base line,
 * heights and thicknesses. Model classes turn an instance, given through Create or a constructor,
 * into drawable output: a ModelArea to extrude for ceilings, LineModel edge lists for sketched
 * outlines, or section and path arrays for swept skirting. All of the shape work goes through the
 * DecorationGeometry helpers. The double-layer models take the split between the lower and upper
 * layers from LowerHeight rather than reading SplitHeight directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace RAC.Model.Custom
{
    /// <summary>
    /// 可修改的点（装修线的端点，内部单位）。
    /// </summary>
    public class PointModel
    {
        public PointModel(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Only the three coordinates are copied, so later edits to the PointModel leave the source
        /// XYZ as it was.
        /// </summary>
        public PointModel(XYZ point)
            : this(point.X, point.Y, point.Z)
        {
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        /// <summary>
        /// Each call builds a new XYZ from the current coordinates.
        /// </summary>
        public XYZ ToXYZ()
        {
            return new XYZ(X, Y, Z);
        }
    }

    /// <summary>
    /// 装修线：起点到终点的一段直线。
    /// </summary>
    public class LineModel
    {
        public LineModel(XYZ start, XYZ end)
        {
            Start = new PointModel(start);
            End = new PointModel(end);
        }

        public PointModel Start { get; set; }
        public PointModel End { get; set; }
    }

    /// <summary>
    /// 装修面的区域：一个平面多边形，沿 Direction 拉伸 Thickness 成为装修层。
    /// </summary>
    public class ModelArea
    {
        public IList<XYZ> Points { get; set; }
        public XYZ Direction { get; set; }
        public double Thickness { get; set; }
    }

    #region 装修构件实例

    /// <summary>
    /// 天棚实例：天棚面的轮廓（在天棚标高上）、标高和装修层厚度（内部单位）。
    /// </summary>
    public class TianPengInstance : ModelInstance
    {
        public IList<XYZ> Boundary { get; set; }
        public double Elevation { get; set; }
        public double Thickness { get; set; }
    }

    /// <summary>
    /// 其他面实例：装修面的轮廓（空间多边形）。
    /// </summary>
    public class QiTaMianInstance : ModelInstance
    {
        public IList<XYZ> Boundary { get; set; }
    }

    /// <summary>
    /// 墙面上的线形装修（墙裙、踢脚）：沿墙面的底边（起点到终点）、墙面向外的法线、高度、分层高度和厚度。
    /// Link 选择做法。
    /// </summary>
    public abstract class WallDecorationInstance : ModelInstance
    {
        public XYZ Start { get; set; }
        public XYZ End { get; set; }
        public XYZ FaceNormal { get; set; }
        public double Height { get; set; }

        /// <summary>
        /// 双层做法下层的高度；未给出（0）时为高度的一半。
        /// </summary>
        public double SplitHeight { get; set; }

        public double Thickness { get; set; }
        public string Link { get; set; }

        internal double LowerHeight
        {
            // The split is used only when it lies strictly inside the height. For Height 1.2:
            // SplitHeight 0.4 gives 0.4, while 0, 1.2 or 1.5 each give 0.6.
            get { return SplitHeight > 0.0 && SplitHeight < Height ? SplitHeight : Height / 2.0; }
        }
    }

    /// <summary>
    /// 墙裙实例：Link 为空或 "1" 单层，"2" 双层，其他为双层过渡。
    /// </summary>
    public class QiangQunInstance : WallDecorationInstance
    {
    }

    /// <summary>
    /// 踢脚实例：Link 为空或 "0" 单层，其他为双层过渡。
    /// </summary>
    public class TiJiaoInstance : WallDecorationInstance
    {
    }

    #endregion

    #region 装修模型

    /// <summary>
    /// 天棚模型：天棚轮廓在天棚标高上的区域，装修层向下（吊在楼板底面下）。
    /// </summary>
    public class TianPengModel
    {
        public ModelArea ModelArea { get; private set; }

        public void Create(TianPengInstance instance)
        {
            // Every boundary point keeps its X and Y but takes its Z from Elevation, so an outline
            // given at any height lands flat on the ceiling level before it is extruded downward.
            ModelArea = new ModelArea
            {
                Points = instance.Boundary.Select(p => new XYZ(p.X, p.Y, instance.Elevation)).ToList(),
                Direction = XYZ.BasisZ.Negate(),
                Thickness = instance.Thickness
            };
        }
    }

    /// <summary>
    /// 其他面模型：轮廓各边。
    /// </summary>
    public class QiTaMianModel
    {
        private IList<XYZ> m_boundary;

        public void Create(QiTaMianInstance instance)
        {
            // Only the list reference is kept, so later edits to the instance's list still show up
            // in GetLineModels.
            m_boundary = instance.Boundary;
        }

        public List<LineModel> GetLineModels()
        {
            // A null boundary yields an empty list.
            return DecorationGeometry.ClosedLines(m_boundary);
        }
    }

    /// <summary>
    /// 墙裙模型：墙面上从底边到高度的矩形，离墙面 y（沿墙面法线）。
    /// </summary>
    public class QiangQunModel
    {
        /// <summary>
        /// 线离墙面的距离（内部单位）。
        /// </summary>
        public double y;

        /// <summary>
        /// This is set by Create and read by GetLineModels, so Create has to be called first.
        /// </summary>
        protected QiangQunInstance Instance { get; private set; }

        public void Create(QiangQunInstance instance)
        {
            Instance = instance;
        }

        public virtual List<LineModel> GetLineModels()
        {
            // This is a single rectangle from height 0 up to Height, shifted y along the face
            // normal, which gives four lines.
            return DecorationGeometry.Rectangle(Instance.Start, Instance.End, Instance.FaceNormal, y, 0.0, Instance.Height);
        }
    }

    /// <summary>
    /// 双层墙裙：下层和上层两个矩形（在分层高度处分开）。
    /// </summary>
    public class DoubleQiangQunModel : QiangQunModel
    {
        public override List<LineModel> GetLineModels()
        {
            // The lower rectangle runs up to LowerHeight and the upper one from there to Height,
            // which gives eight lines. For example, Height 1.2 with SplitHeight 0 gives two
            // rectangles, each 0.6 high.
            var lines = DecorationGeometry.Rectangle(Instance.Start, Instance.End, Instance.FaceNormal, y, 0.0, Instance.LowerHeight);
            lines.AddRange(DecorationGeometry.Rectangle(Instance.Start, Instance.End, Instance.FaceNormal, y, Instance.LowerHeight, Instance.Height));
            return lines;
        }
    }

    /// <summary>
    /// 双层过渡墙裙：下层在外（离墙面 y + 厚度），上层贴墙（离墙面 y），分层高度处有过渡。
    /// </summary>
    public class DoubleTransQiangQunModel : QiangQunModel
    {
        public override List<LineModel> GetLineModels()
        {
            // The lower layer stands a further Thickness out from the face than the upper layer,
            // so the two outlines step at LowerHeight.
            var lines = DecorationGeometry.Rectangle(Instance.Start, Instance.End, Instance.FaceNormal, y + Instance.Thickness, 0.0, Instance.LowerHeight);
            lines.AddRange(DecorationGeometry.Rectangle(Instance.Start, Instance.End, Instance.FaceNormal, y, Instance.LowerHeight, Instance.Height));
            return lines;
        }
    }

    /// <summary>
    /// 踢脚模型：沿墙面底边拉伸的截面（厚度 × 高度）。GetProfile 给出 [截面, 路径]：截面为 n×2 数组，
    /// 每行是（离墙面向外的距离，离底边的高度）；路径为 2×3 数组，起点和终点。sketchPlanePoint1 是截面所在的起点。
    /// </summary>
    public class TiJiaoModel
    {
        public XYZ sketchPlanePoint1;

        protected TiJiaoInstance Instance { get; private set; }

        /// <summary>
        /// The constructor already sets Instance, but sketchPlanePoint1 stays null until Create is
        /// called.
        /// </summary>
        public TiJiaoModel(TiJiaoInstance instance)
        {
            Instance = instance;
        }

        public virtual void Create(TiJiaoInstance instance)
        {
            Instance = instance;
            sketchPlanePoint1 = instance.Start;
        }

        public virtual object[] GetProfile()
        {
            // The section spans the full thickness from 0 to Height on the face-normal side, and
            // it is swept along the base line from Start to End.
            return new object[]
            {
                DecorationGeometry.Section(Instance, Instance.Thickness, 0.0, Instance.Height),
                DecorationGeometry.Path(Instance.Start, Instance.End)
            };
        }

        public List<LineModel> GetLineModels()
        {
            // Unlike the wall-skirt models, this outline is drawn at Thickness from the face
            // rather than at a separate offset.
            return DecorationGeometry.Rectangle(Instance.Start, Instance.End, Instance.FaceNormal, Instance.Thickness, 0.0, Instance.Height);
        }
    }

    /// <summary>
    /// 双层过渡踢脚：下层厚度全厚、到分层高度，上层半厚、到踢脚高度。GetProfile 给出
    /// [下层截面, 路径, 上层截面, 路径]；sketchPlanePoint2 是上层截面所在的点（起点抬高到分层高度）。
    /// </summary>
    public class DoubleTransTiJiaoModel : TiJiaoModel
    {
        public XYZ sketchPlanePoint2;

        public DoubleTransTiJiaoModel(TiJiaoInstance instance)
            : base(instance)
        {
        }

        public override void Create(TiJiaoInstance instance)
        {
            base.Create(instance);
            // The upper section sits at Start raised by LowerHeight, which is why its own rows run
            // from 0 to Height − LowerHeight. For example, Height 0.15 with SplitHeight 0.1 places
            // it 0.1 up with a section 0.05 high and half as thick.
            sketchPlanePoint2 = instance.Start + XYZ.BasisZ * instance.LowerHeight;
        }

        public override object[] GetProfile()
        {
            // Both sweeps share this same path array.
            var path = DecorationGeometry.Path(Instance.Start, Instance.End);
            return new object[]
            {
                DecorationGeometry.Section(Instance, Instance.Thickness, 0.0, Instance.LowerHeight),
                path,
                DecorationGeometry.Section(Instance, Instance.Thickness / 2.0, 0.0, Instance.Height - Instance.LowerHeight),
                path
            };
        }
    }

    #endregion

    /// <summary>
    /// 装修模型的几何：闭合轮廓的边、墙面上的矩形、截面和路径。
    /// </summary>
    internal static class DecorationGeometry
    {
        internal static List<LineModel> ClosedLines(IList<XYZ> points)
        {
            var lines = new List<LineModel>();
            if (points == null)
            {
                return lines;
            }
            for (var i = 0; i < points.Count; i++)
            {
                // The modulo makes the last edge run back to the first point. Three points give
                // three lines, the last from points[2] to points[0], and an empty list gives none.
                lines.Add(new LineModel(points[i], points[(i + 1) % points.Count]));
            }
            return lines;
        }

        /// <summary>
        /// 墙面上底边从 bottom 到 top 高度的矩形的四条边，沿法线离墙面 offset。
        /// </summary>
        internal static List<LineModel> Rectangle(XYZ start, XYZ end, XYZ faceNormal, double offset, double bottom, double top)
        {
            // Normalizing first makes offset a true distance, whatever the length of the normal
            // passed in.
            var shift = faceNormal.Normalize() * offset;
            return ClosedLines(new List<XYZ>
            {
                start + shift + XYZ.BasisZ * bottom,
                end + shift + XYZ.BasisZ * bottom,
                end + shift + XYZ.BasisZ * top,
                start + shift + XYZ.BasisZ * top
            });
        }

        /// <summary>
        /// 截面（n×2）：截面坐标的第一个分量沿路径左侧的水平方向，所以墙面法线在右侧时取负。
        /// </summary>
        internal static double[,] Section(WallDecorationInstance instance, double thickness, double bottom, double top)
        {
            var direction = (instance.End - instance.Start).Normalize();
            // Example: Start (0,0,0) and End (1,0,0) give direction +X and left +Y. A FaceNormal
            // of (0,−1,0) has a negative dot product with left, so sign is −1 and the section's
            // first column becomes −thickness, which is on the face-normal side.
            var left = XYZ.BasisZ.CrossProduct(direction);
            var sign = left.DotProduct(instance.FaceNormal) >= 0.0 ? 1.0 : -1.0;
            return new[,]
            {
                { 0.0, bottom },
                { sign * thickness, bottom },
                { sign * thickness, top },
                { 0.0, top }
            };
        }

        internal static double[,] Path(XYZ start, XYZ end)
        {
            // Row 0 is the start and row 1 the end, each as X, Y, Z;
            // ControlDimensionWhenExtrudeFromProfile reads the path back in this layout.
            return new[,] { { start.X, start.Y, start.Z }, { end.X, end.Y, end.Z } };
        }
    }
}
