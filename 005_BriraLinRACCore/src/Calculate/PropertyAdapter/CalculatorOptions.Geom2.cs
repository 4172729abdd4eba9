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
            get { return Geom; }
        }

        /// <summary>The handles of the model's components by their id.</summary>
        public ElementHandles ElementHandlesCache
        {
            get { return new ElementHandles(); }
        }
    }

    public partial class ComponentGeometryQueries
    {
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
        public ElementHandle this[Guid id]
        {
            get { return new ElementHandle(CurrentModel.Instances.FirstOrDefault(c => c.Id == id)); }
        }
    }

    /// <summary>A component of the model and its solid.</summary>
    public class ElementHandle
    {
        private readonly ModelInstance _component;

        public ElementHandle(ModelInstance component)
        {
            _component = component;
        }

        public ElementSolid GetSolid()
        {
            return new ElementSolid(_component);
        }
    }

    /// <summary>The solid of a component, less the voids deleted from it.</summary>
    public class ElementSolid
    {
        private readonly List<RacSegment> _deletedVoids = new List<RacSegment>();

        public ElementSolid(ModelInstance component)
        {
            Component = component;
        }

        public ModelInstance Component { get; private set; }

        /// <summary>Deletes the voids of the given outline from the solid.</summary>
        public void DeleteVoids(IList<RacSegment> voids)
        {
            _deletedVoids.AddRange(voids);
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
