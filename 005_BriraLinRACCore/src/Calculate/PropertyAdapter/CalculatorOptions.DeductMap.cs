using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Utils;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>
        /// The solids to cut out of the base component, under its kind: that of the component being
        /// deducted when the options name one, else those of the components meeting it (empty
        /// without a base component).
        /// </summary>
        public IDictionary<ComponentType, List<Solid>> DeductMap
        {
            get
            {
                var map = new Dictionary<ComponentType, List<Solid>>();
                if (BaseComponent != null)
                {
                    var components = DeductComponent != null ? new List<ModelInstance> { DeductComponent } : CurrentModel.GetIntersectComponents(BaseComponent);
                    map[BaseComponent.ComponentType] = components.Where(c => c.Instance != null).Select(c => new Solid(c)).ToList();
                }
                return map;
            }
        }
    }
}

namespace BriraLin.RAC.Core.Utils
{
    /// <summary>The solid of a component that a deduction cuts away.</summary>
    public partial class Solid
    {
        public Solid(ModelInstance component)
        {
            Component = component;
        }

        public ModelInstance Component { get; private set; }
    }
}
