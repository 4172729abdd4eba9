using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>Which of a set of components meet or are hosted by the base component.</summary>
        public ComponentGeometryQueries Geom
        {
            get { return new ComponentGeometryQueries(BaseComponent); }
        }

        /// <summary>The component being deducted and its candidates.</summary>
        public DeductionCandidates Options
        {
            get { return new DeductionCandidates(this); }
        }
    }

    /// <summary>The base component and the components the deduction may take out of it.</summary>
    public class DeductionCandidates
    {
        private readonly CalculatorOptions _options;

        public DeductionCandidates(CalculatorOptions options)
        {
            _options = options;
        }

        public ModelInstance Component
        {
            get { return _options.BaseComponent; }
        }

        /// <summary>The components named for the deduction, else those meeting the base component.</summary>
        public IList<ModelInstance> Components
        {
            get
            {
                var listed = _options.DeductComponents;
                return listed.Count > 0 ? listed.ToList() : CurrentModel.GetIntersectComponents(_options.BaseComponent);
            }
        }
    }

    /// <summary>Geometric relations of components to one host.</summary>
    public partial class ComponentGeometryQueries
    {
        private readonly ModelInstance _host;

        public ComponentGeometryQueries(ModelInstance host)
        {
            _host = host;
        }

        /// <summary>Those of the components that meet the host.</summary>
        public IList<ModelInstance> FindMutualComponents(IEnumerable<ModelInstance> components)
        {
            var meeting = CurrentModel.GetIntersectComponents(_host);
            return components.Where(c => c != null && meeting.Any(m => m.Id == c.Id)).ToList();
        }

        /// <summary>Those of the components hosted by the host (family instances on it) that pass the filter.</summary>
        public IList<ModelInstance> FindHostedComponents(IEnumerable<ModelInstance> components, Func<ModelInstance, bool> filter)
        {
            return components.Where(c => IsHosted(c) && filter(c)).ToList();
        }

        private bool IsHosted(ModelInstance component)
        {
            var familyInstance = component == null ? null : component.Instance as IFamilyInstance;
            var hostElement = familyInstance == null ? null : familyInstance.Host;
            return hostElement != null && _host != null && _host.Instance != null
                   && hostElement.Id.IntegerValue == _host.Instance.Id.IntegerValue;
        }
    }
}
