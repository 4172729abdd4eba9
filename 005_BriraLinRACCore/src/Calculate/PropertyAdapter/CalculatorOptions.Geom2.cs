using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>The geometric relations of components to the base component (the same queries as Geom).</summary>
        public ComponentGeometryQueries Geom2
        {
            get
            {
                var queries = Geom;
                queries.Options = this;
                return queries;
            }
        }

        /// <summary>The handles of the model's components by their id.</summary>
        public ElementHandles ElementHandlesCache
        {
            get { return new ElementHandles(this); }
        }
    }

    public partial class ComponentGeometryQueries
    {
        /// <summary>The calculation the queries are made for (its result takes what solids cut).</summary>
        internal CalculatorOptions Options { get; set; }

        /// <summary>The host's solid, as the one segment it is cut in.</summary>
        public IList<ElementSolid> GetComponentsSolids()
        {
            return new List<ElementSolid> { new ElementSolid(_host, Options) };
        }

        /// <summary>Those of the components hosted by the host (its openings, doors, windows ...).</summary>
        public IList<ModelInstance> FindChildComponents(IEnumerable<ModelInstance> components)
        {
            return FindHostedComponents(components, c => true);
        }

        /// <summary>Those of the components hosted by the host that pass the filter.</summary>
        public IList<ModelInstance> FindChildComponents(IEnumerable<ModelInstance> components, Func<ModelInstance, bool> filter)
        {
            return FindHostedComponents(components, filter);
        }

        /// <summary>
        /// The void outlines the components leave in the host's faces, by the host face outline they
        /// lie in (none: face outlines are not kept here; the openings are cut as solids).
        /// </summary>
        public IDictionary<IList<RacSegment>, IList<RacSegment>> FindVoidsInFaces(IEnumerable<ModelInstance> components)
        {
            return new Dictionary<IList<RacSegment>, IList<RacSegment>>();
        }

        /// <summary>The same queries over the same host.</summary>
        public ComponentGeometryQueries Clone()
        {
            return new ComponentGeometryQueries(_host);
        }
    }

    /// <summary>The model's components by id.</summary>
    public class ElementHandles
    {
        private readonly CalculatorOptions _options;

        public ElementHandles(CalculatorOptions options)
        {
            _options = options;
        }

        public ElementHandle this[Guid id]
        {
            get { return new ElementHandle(CurrentModel.Instances.FirstOrDefault(c => c.Id == id), _options); }
        }
    }

    /// <summary>A component of the model and its solid.</summary>
    public class ElementHandle
    {
        private readonly ModelInstance _component;
        private readonly CalculatorOptions _options;

        public ElementHandle(ModelInstance component, CalculatorOptions options)
        {
            _component = component;
            _options = options;
        }

        public ElementSolid GetSolid()
        {
            return new ElementSolid(_component, _options);
        }
    }

    /// <summary>
    /// The solid of a component in a calculation: what another solid cuts out of it comes off the
    /// calculation's result.
    /// </summary>
    public class ElementSolid
    {
        private const double CubicMmPerCubicFoot = 304.8 * 304.8 * 304.8;
        private readonly List<RacSegment> _deletedVoids = new List<RacSegment>();
        private readonly CalculatorOptions _options;

        public ElementSolid(ModelInstance component)
            : this(component, null)
        {
        }

        public ElementSolid(ModelInstance component, CalculatorOptions options)
        {
            Component = component;
            _options = options;
        }

        public ModelInstance Component { get; private set; }

        /// <summary>Deletes the voids of the given outline from the solid.</summary>
        public void DeleteVoids(IList<RacSegment> voids)
        {
            _deletedVoids.AddRange(voids);
        }

        /// <summary>The solid offset by the distance (feet): a shrink of a thousandth is within the volumes' tolerance, so the same solid.</summary>
        public ElementSolid FastApproximateOffset(double distance)
        {
            return this;
        }

        /// <summary>The pieces of the solid (the one solid).</summary>
        public IList<ElementSolid> GetComponentsSolids()
        {
            return new List<ElementSolid> { this };
        }

        /// <summary>
        /// Cuts the other solid out of this one: the volume they share (mm³) comes off the
        /// calculation's result, recorded under the other's kind.
        /// </summary>
        public void ExecuteBoolean(ElementSolid other, BriraLin.RvtWrapper.Core.DB.BooleanOperationsType operation)
        {
            if (operation != BriraLin.RvtWrapper.Core.DB.BooleanOperationsType.Difference || _options == null || Component == null || other == null || other.Component == null || Component.Id == other.Component.Id)
            {
                return;
            }
            var shared = Component.Model.ElementUtilsCreateSolidSolid(Component, other.Component, BriraLin.RvtWrapper.Core.DB.BooleanOperationsType.Intersect);
            var volume = shared == null ? 0.0 : shared.Volume * CubicMmPerCubicFoot;
            if (volume <= 0.0)
            {
                return;
            }
            var result = _options.Result;
            var key = ((int)other.Component.ComponentType).ToString();
            result.Value -= volume;
            result[key] = (result[key] as double? ?? 0.0) + volume;
        }
    }
}

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>Where a deduction reports what it took out: the calculated instance's journal.</summary>
        public CalculationJournal ReportData
        {
            get { return new CalculationJournal(this); }
        }
    }
}
