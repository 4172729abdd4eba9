using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Property
{
    public partial class InterResult
    {
        private List<ModelAnalysis> _modelAnalyses;

        /// <summary>
        /// The analyses of the components the result's deduction looks at: the result's component and
        /// the components meeting it (none without a component).
        /// </summary>
        public IList<ModelAnalysis> ModelAnalyses
        {
            get
            {
                return _modelAnalyses ?? (_modelAnalyses = AnalysedComponents().Select(c => new ModelAnalysis(new AnalysedInstance(c))).ToList());
            }
        }

        /// <summary>The same components as the analyses, seen by where they stand.</summary>
        public IList<ResultInstance> ModelInstances
        {
            get { return ModelAnalyses.Select(a => a.ModelInstance.View).ToList(); }
        }

        /// <summary>
        /// Joins the analyses of the elements given: each gets the elements of the components meeting
        /// it and the length (in metres) of its axis inside them.
        /// </summary>
        public void JoinWrapElements(IList<IElement> elements)
        {
            foreach (var analysis in ModelAnalyses.Where(a => a.ModelInstance.Instance != null && elements.Any(e => e != null && e.Id.Equals(a.ModelInstance.SourceId))))
            {
                var joins = CurrentModel.GetIntersectComponents(analysis.ModelInstance.View.ParentModel).Where(c => c.Instance != null).ToList();
                analysis.JoinElements = joins.Select(c => c.Instance).ToList();
                analysis.Geometry = joins.Count == 0 ? (JoinedLength?)null : new JoinedLength(analysis.ModelInstance.View.AxisLengthInside(joins));
            }
        }

        private IEnumerable<ModelInstance> AnalysedComponents()
        {
            return Instance == null ? Enumerable.Empty<ModelInstance>() : new[] { Instance }.Concat(CurrentModel.GetIntersectComponents(Instance));
        }
    }

    /// <summary>An analysis of a component: the elements it is joined to, where it meets them and what was derived.</summary>
    public class ModelAnalysis
    {
        public ModelAnalysis(AnalysedInstance instance)
        {
            ModelInstance = instance;
            JoinElements = new List<IElement>();
            DerivedDatas = new DerivedDataList();
        }

        public AnalysedInstance ModelInstance { get; private set; }

        /// <summary>The elements the component is joined to (none until joined).</summary>
        public IList<IElement> JoinElements { get; set; }

        /// <summary>The length along which the component meets its joins; null until joined, or without joins.</summary>
        public JoinedLength? Geometry { get; set; }

        /// <summary>The values derived for the component, by name (a name may come more than once).</summary>
        public DerivedDataList DerivedDatas { get; private set; }
    }

    /// <summary>A length where components meet, in metres.</summary>
    public struct JoinedLength
    {
        private readonly double _metres;

        public JoinedLength(double metres)
        {
            _metres = metres;
        }

        public double GetLength()
        {
            return _metres;
        }
    }

    public class DerivedDataList : List<KeyValuePair<string, string>>
    {
        public void Add(string name, string value)
        {
            Add(new KeyValuePair<string, string>(name, value));
        }

        /// <summary>The values derived under the name, in order.</summary>
        public IList<string> this[string name]
        {
            get { return this.Where(d => d.Key == name).Select(d => d.Value).ToList(); }
        }
    }

    /// <summary>
    /// A component seen by where it stands (in the model's units, feet): its levels and the ends of its
    /// axis (its location line, else the longer side of its plan box through the box's centre); the
    /// model it is built from is the component itself.
    /// </summary>
    public class ResultInstance
    {
        private const double MetresPerFoot = 0.3048;

        public ResultInstance(ModelInstance instance)
        {
            ParentModel = instance;
        }

        public ModelInstance ParentModel { get; private set; }

        public Guid Id
        {
            get { return ParentModel.Id; }
        }

        /// <summary>The id of the component's element (null without one).</summary>
        public IElementId SourceId
        {
            get { return ParentModel.Instance == null ? null : ParentModel.Instance.Id; }
        }

        public double BottomLevel
        {
            get { return Box == null ? 0.0 : Box.ZMin; }
        }

        public double TopLevel
        {
            get { return Box == null ? 0.0 : Box.ZMax; }
        }

        /// <summary>The start of the component's axis, at its top.</summary>
        public XYZ LeftUp()
        {
            var axis = Axis();
            return axis == null ? XYZ.Zero : new XYZ(axis.Item1.X, axis.Item1.Y, TopLevel);
        }

        /// <summary>The end of the component's axis, at its bottom.</summary>
        public XYZ RightDown()
        {
            var axis = Axis();
            return axis == null ? XYZ.Zero : new XYZ(axis.Item2.X, axis.Item2.Y, BottomLevel);
        }

        /// <summary>Whether the component's box, grown by the tolerance, holds both points.</summary>
        public bool Holds(XYZ first, XYZ second, double tolerance)
        {
            return Box != null && new[] { first, second }.All(p =>
                p.X >= Box.XMin - tolerance && p.X <= Box.XMax + tolerance && p.Y >= Box.YMin - tolerance && p.Y <= Box.YMax + tolerance
                && p.Z >= Box.ZMin - tolerance && p.Z <= Box.ZMax + tolerance);
        }

        /// <summary>The length (in metres) of the component's axis inside the plan boxes of the components (where boxes overlap, once).</summary>
        public double AxisLengthInside(IEnumerable<ModelInstance> components)
        {
            var axis = Axis();
            if (axis == null)
            {
                return 0.0;
            }
            var start = axis.Item1;
            var vector = axis.Item2 - axis.Item1;
            var spans = new List<Tuple<double, double>>();
            foreach (var box in components.Select(c => c.BoundingBox).Where(b => b != null))
            {
                double low = 0.0, high = 1.0;
                if (Clip(start.X, vector.X, box.XMin, box.XMax, ref low, ref high) && Clip(start.Y, vector.Y, box.YMin, box.YMax, ref low, ref high))
                {
                    spans.Add(Tuple.Create(low, high));
                }
            }
            var covered = 0.0;
            var reached = 0.0;
            foreach (var span in spans.OrderBy(s => s.Item1))
            {
                var from = Math.Max(span.Item1, reached);
                if (span.Item2 > from)
                {
                    covered += span.Item2 - from;
                    reached = span.Item2;
                }
            }
            return covered * Math.Sqrt(vector.X * vector.X + vector.Y * vector.Y) * MetresPerFoot;
        }

        private BriraLin.RAC.Geometry.Calculate.DB.Component.BoundingBox Box
        {
            get { return ParentModel.BoundingBox; }
        }

        private Tuple<XYZ, XYZ> Axis()
        {
            var curve = ParentModel.LocationCurve;
            if (curve != null)
            {
                return Tuple.Create(curve.GetEndPoint(0), curve.GetEndPoint(1));
            }
            var box = Box;
            if (box == null)
            {
                return null;
            }
            var x = (box.XMin + box.XMax) / 2.0;
            var y = (box.YMin + box.YMax) / 2.0;
            return box.XMax - box.XMin >= box.YMax - box.YMin
                ? Tuple.Create(new XYZ(box.XMin, y, 0.0), new XYZ(box.XMax, y, 0.0))
                : Tuple.Create(new XYZ(x, box.YMin, 0.0), new XYZ(x, box.YMax, 0.0));
        }

        private static bool Clip(double start, double delta, double min, double max, ref double low, ref double high)
        {
            if (Math.Abs(delta) < 1e-12)
            {
                return start >= min && start <= max;
            }
            var t1 = (min - start) / delta;
            var t2 = (max - start) / delta;
            low = Math.Max(low, Math.Min(t1, t2));
            high = Math.Min(high, Math.Max(t1, t2));
            return high > low;
        }
    }

    /// <summary>A component under analysis: its element, its levels and the ends of its axis (see ResultInstance).</summary>
    public class AnalysedInstance
    {
        public AnalysedInstance(ModelInstance instance)
        {
            View = new ResultInstance(instance);
        }

        public ResultInstance View { get; private set; }

        public ModelInstance ParentModel
        {
            get { return View.ParentModel; }
        }

        public IElement Instance
        {
            get { return View.ParentModel.Instance; }
        }

        public Guid Id
        {
            get { return View.Id; }
        }

        public IElementId SourceId
        {
            get { return View.SourceId; }
        }

        public double BottomLevel()
        {
            return View.BottomLevel;
        }

        public double TopLevel()
        {
            return View.TopLevel;
        }

        public XYZ LeftUp()
        {
            return View.LeftUp();
        }

        public XYZ RightDown()
        {
            return View.RightDown();
        }

        /// <summary>Whether the component's box, grown by the tolerance, holds both points.</summary>
        public bool IsContainmentInclude(XYZ first, XYZ second, double tolerance)
        {
            return View.Holds(first, second, tolerance);
        }
    }
}
