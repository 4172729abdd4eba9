using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.Core.Tools
{
    /// <summary>
    /// The variables of a quantity calculation: its options and the components it counts, with the
    /// volume of each (in mm³).
    /// </summary>
    public class CalculateVariable
    {
        public CalculateVariable(CalculatorOptions options, IList<ModelInstance> components)
        {
            Options = options;
            Components = components ?? new List<ModelInstance>();
        }

        public CalculatorOptions Options { get; private set; }
        public IList<ModelInstance> Components { get; private set; }

        /// <summary>The volume of a component's solid, in mm³.</summary>
        public double VolumeOf(ModelInstance component)
        {
            const double mm = GeometryUtils.Feet2MilliMeter;
            var solid = component == null || component.Instance == null ? null : component.Solid;
            return solid == null ? 0.0 : solid.Volume * mm * mm * mm;
        }
    }

    /// <summary>
    /// Works out, component by component, what is cut away (D) and what is kept (N) of the counted
    /// components, and notes it on the instance being calculated.
    /// </summary>
    public class EachQuantityDeducter
    {
        private readonly CalculateVariable _variable;
        private readonly IList<ModelInstance> _cut;
        private readonly IList<ModelInstance> _kept;
        private readonly IDictionary<ModelInstance, double> _volumes = new Dictionary<ModelInstance, double>();

        public EachQuantityDeducter(CalculateVariable variable, IList<ModelInstance> cut, IList<ModelInstance> kept)
        {
            _variable = variable;
            _cut = cut ?? new List<ModelInstance>();
            _kept = kept ?? new List<ModelInstance>();
        }

        /// <summary>The volume of each component counted, cut or kept.</summary>
        public void CalculateEachComponent()
        {
            foreach (var component in _variable.Components.Concat(_cut).Concat(_kept).Distinct())
            {
                _volumes[component] = _variable.VolumeOf(component);
            }
        }

        /// <summary>Notes the volumes cut (D) and kept (N) on the instance being calculated.</summary>
        public void SetDebugInfomation()
        {
            var instance = _variable.Options == null ? null : _variable.Options.CurrentInstance;
            if (instance == null)
            {
                return;
            }
            instance.MyRuntimeProperties.Log("D=" + _cut.Where(_volumes.ContainsKey).Sum(c => _volumes[c])
                                             + " N=" + _kept.Where(_volumes.ContainsKey).Sum(c => _volumes[c]));
        }
    }
}
