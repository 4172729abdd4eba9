using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Utils;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        private CreateElement _deductionInter;

        /// <summary>The deduction's data: the components deducted in this call (null without a component).</summary>
        public object KData
        {
            get { return CurrentInstance == null ? null : DeductComponents; }
        }

        /// <summary>The base's data: the component being calculated as a baseboard's main material (null without one).</summary>
        public object JData
        {
            get { return CurrentInstance == null ? null : new BaseboardZhuCai(CurrentInstance); }
        }

        /// <summary>The work the calculation does on its result, in transactions.</summary>
        public CalculationUnitOfWork UnitOfWork
        {
            get { return new CalculationUnitOfWork(this); }
        }

        /// <summary>The element the deduction builds: the body of the component being calculated (null without one).</summary>
        public CreateElement DeductionInter
        {
            get { return _deductionInter ?? (_deductionInter = CurrentInstance == null ? null : new CreateElement(CurrentInstance)); }
        }

        /// <summary>
        /// The outlines (on the component's outer face, with their depth across it) of what meets the
        /// component being calculated: the parts left exposed in it (columns, beams), the holes (openings),
        /// the other finishes.
        /// </summary>
        public IDictionary<GeometryType, List<ITypedPolygon>> TSJGeometryMap
        {
            get
            {
                var map = new Dictionary<GeometryType, List<ITypedPolygon>>();
                var host = CurrentInstance;
                var face = host == null || host.Solid == null ? null : host.Solid.Faces.OfType<IPlanarFace>().Where(f => Math.Abs(f.Normal.Z) < 1e-6).OrderByDescending(f => f.Area).FirstOrDefault();
                if (face == null)
                {
                    return map;
                }
                foreach (var component in CurrentModel.GetIntersectComponents(host).Where(c => c.BoundingBox != null))
                {
                    var kind = TypedPolygon.KindOf(component.ComponentType);
                    if (kind == null)
                    {
                        continue;
                    }
                    if (!map.ContainsKey(kind.Value))
                    {
                        map[kind.Value] = new List<ITypedPolygon>();
                    }
                    map[kind.Value].Add(TypedPolygon.OnFace(component, face));
                }
                return map;
            }
        }
    }

    /// <summary>A baseboard's main material: the baseboard and what it is made up with.</summary>
    public class BaseboardZhuCai
    {
        public BaseboardZhuCai(ModelInstance instance)
        {
            ModelInstance = new BaseboardModel(instance);
        }

        public BaseboardModel ModelInstance { get; private set; }
    }

    public class BaseboardModel
    {
        private readonly ModelInstance _instance;

        public BaseboardModel(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>The elements taken out of the baseboard: the openings meeting it.</summary>
        public IList<ModelInstance> ComponentElements
        {
            get
            {
                return CurrentModel.GetIntersectComponents(_instance).Where(c => c.ComponentType == ComponentType.Men || c.ComponentType == ComponentType.MenLianChuang
                    || c.ComponentType == ComponentType.QiangDong || c.ComponentType == ComponentType.DaiXingDong).ToList();
            }
        }
    }

    /// <summary>The calculation's work on its result: a transaction gives the result back as it was unless committed.</summary>
    public class CalculationUnitOfWork
    {
        private readonly CalculatorOptions _options;

        public CalculationUnitOfWork(CalculatorOptions options)
        {
            _options = options;
        }

        public CalculationTransaction AddNewTransaction()
        {
            return new CalculationTransaction(_options.InterResult);
        }
    }

    public class CalculationTransaction : IDisposable
    {
        private readonly InterResult _result;
        private readonly InterResult _before;
        private bool _committed;

        public CalculationTransaction(InterResult result)
        {
            _result = result;
            _before = result == null ? null : new InterResult(result);
        }

        public void Commit()
        {
            _committed = true;
        }

        public void Dispose()
        {
            if (!_committed && _result != null)
            {
                _result.Value = _before.Value;
                _result.DeductMode = _before.DeductMode;
                foreach (var entry in _before)
                {
                    _result[entry.Key] = entry.Value;
                }
            }
        }
    }

    public static partial class Utils
    {
        /// <summary>The trim's result code: what the components take of the trim is kept under it.</summary>
        public const string TrimResult = "TrimResult";

        /// <summary>
        /// The trim (the component calculated, a face) less what each component takes of it: the overlap of
        /// their boxes seen on the trim's face (its length along the trim by its height), in mm².
        /// </summary>
        public static void CalcTrimResult(CalculatorOptions i, IList<ModelInstance> components, InterResult o)
        {
            var trim = i.BaseComponent == null ? null : i.BaseComponent.BoundingBox;
            if (trim == null)
            {
                return;
            }
            foreach (var box in components.Where(c => c != null).Select(c => c.BoundingBox).Where(b => b != null))
            {
                var dx = Math.Min(trim.XMax, box.XMax) - Math.Max(trim.XMin, box.XMin);
                var dy = Math.Min(trim.YMax, box.YMax) - Math.Max(trim.YMin, box.YMin);
                var dz = Math.Min(trim.ZMax, box.ZMax) - Math.Max(trim.ZMin, box.ZMin);
                if (dx <= 0.0 || dy <= 0.0 || dz <= 0.0)
                {
                    continue;
                }
                var area = Math.Max(dx, dy) * dz * 304.8 * 304.8;
                o.Value -= area;
                o.DeductMode = BriraLin.RAC.Core.DB.Enum.DeductMode.Deduction;
                o[TrimResult] = ((o[TrimResult] as double?) ?? 0.0) + area;
            }
        }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Types
{
    /// <summary>What a geometry of a deduction stands for.</summary>
    public enum GeometryType
    {
        /// <summary>The component's own body as it is.</summary>
        Original,
        /// <summary>A body left by a Boolean difference.</summary>
        BooleanDiffrent,
        /// <summary>A body (of a component meeting another).</summary>
        Body,
        /// <summary>A part left exposed in the finish (a column, a beam).</summary>
        BaoLu,
        /// <summary>A hole (an opening).</summary>
        Kong,
        /// <summary>Another finish.</summary>
        ZhuangShi
    }
}

namespace BriraLin.RAC.Core.Utils
{
    public partial class Solid
    {
        private readonly ISolid _geometry;

        /// <summary>A solid cut away that is a body of its own (no component's).</summary>
        public Solid(ISolid geometry)
        {
            _geometry = geometry;
        }

        /// <summary>The body: its own, else its component's (null without either).</summary>
        public ISolid Geometry
        {
            get { return _geometry ?? (Component == null ? null : Component.Solid); }
        }

        /// <summary>The union of the solids' bodies.</summary>
        public static Solid UnionMuch(IEnumerable<Solid> solids)
        {
            var bodies = solids.Select(s => s.Geometry).Where(g => g != null).ToList();
            var booleans = MefContainer.Container.GetExportedValue<IBooleanOperationsUtils>();
            return new Solid(bodies.Count == 0 ? null : bodies.Skip(1).Aggregate(bodies[0], (a, b) => booleans.ExecuteBooleanOperation(a, b, BooleanOperationsType.Union)));
        }

        /// <summary>The first body less the second.</summary>
        public static Solid SubtractOneBody(Solid body, Solid cut)
        {
            if (body.Geometry == null || cut == null || cut.Geometry == null)
            {
                return new Solid(body.Geometry);
            }
            return new Solid(MefContainer.Container.GetExportedValue<IBooleanOperationsUtils>().ExecuteBooleanOperation(body.Geometry, cut.Geometry, BooleanOperationsType.Difference));
        }
    }

    /// <summary>The element a deduction builds: a component's body, cut by the deduction.</summary>
    public class CreateElement
    {
        public CreateElement(ModelInstance component)
        {
            Component = component;
            Solid = new Solid(component.Solid);
        }

        public ModelInstance Component { get; private set; }

        /// <summary>The element's body (as cut so far).</summary>
        public Solid Solid { get; set; }

        /// <summary>Whether the element takes its cuts one at a time (its value IsHandleMine is not 0).</summary>
        public bool IsHandleMine
        {
            get { return Component.GetNamedNumber("IsHandleMine") != 0.0; }
        }

        /// <summary>Whether the element was cut.</summary>
        public bool IsDedeucted { get; set; }
    }

    /// <summary>An outline with the depth it has across the face it lies on.</summary>
    public interface ITypedPolygon
    {
        /// <summary>The corners, in order, on the face.</summary>
        IList<XYZ> Points { get; }

        /// <summary>The face's outward normal.</summary>
        XYZ Normal { get; }

        /// <summary>The depth across the face (feet).</summary>
        double Thick { get; }
    }

    /// <summary>An outline on a face.</summary>
    public class Polygon
    {
        public Polygon(IList<XYZ> points, XYZ normal)
        {
            Points = points;
            Normal = normal;
        }

        public IList<XYZ> Points { get; private set; }

        public XYZ Normal { get; private set; }
    }

    /// <summary>The outline of a component's box seen on a face, and the box's depth across it.</summary>
    public class TypedPolygon : Polygon, ITypedPolygon
    {
        private TypedPolygon(IList<XYZ> points, XYZ normal, double thick)
            : base(points, normal)
        {
            Thick = thick;
        }

        public double Thick { get; private set; }

        /// <summary>The kind of geometry a component meeting a finish stands for (null for none).</summary>
        public static GeometryType? KindOf(ComponentType type)
        {
            switch (type)
            {
                case ComponentType.Zhu:
                case ComponentType.GouZaoZhu:
                case ComponentType.Liang:
                case ComponentType.QuanLiang:
                case ComponentType.GuoLiang:
                    return GeometryType.BaoLu;
                case ComponentType.Men:
                case ComponentType.Chuang:
                case ComponentType.MenLianChuang:
                case ComponentType.DaiXingChuang:
                case ComponentType.DaiXingDong:
                case ComponentType.PiaoChuang:
                case ComponentType.LaoHuChuang:
                case ComponentType.QiangDong:
                    return GeometryType.Kong;
                case ComponentType.QiangMian:
                case ComponentType.QiangQun:
                case ComponentType.TiJiao:
                    return GeometryType.ZhuangShi;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The component's box seen on the face (the face's plane, its corners ordered round the
        /// normal) and the box's depth along the normal.
        /// </summary>
        public static TypedPolygon OnFace(ModelInstance component, IPlanarFace face)
        {
            var box = component.BoundingBox;
            var normal = face.Normal;
            var along = new XYZ(-normal.Y, normal.X, 0.0).Normalize();
            var corners = new[]
            {
                new XYZ(box.XMin, box.YMin, 0.0), new XYZ(box.XMax, box.YMin, 0.0), new XYZ(box.XMax, box.YMax, 0.0), new XYZ(box.XMin, box.YMax, 0.0)
            };
            var a = corners.Min(c => c.DotProduct(along));
            var b = corners.Max(c => c.DotProduct(along));
            var n1 = corners.Min(c => c.DotProduct(normal));
            var n2 = corners.Max(c => c.DotProduct(normal));
            var offset = face.Origin.DotProduct(normal);
            Func<double, double, XYZ> at = (u, z) => along.Multiply(u) + normal.Multiply(offset) + new XYZ(0.0, 0.0, z);
            var points = new List<XYZ> { at(a, box.ZMin), at(b, box.ZMin), at(b, box.ZMax), at(a, box.ZMax) };
            return new TypedPolygon(points, normal, n2 - n1);
        }
    }
}
