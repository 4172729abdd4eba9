/*
 * Lets a pit calculator pick out the components of one type from those the current model reports
 * as meeting the current instance.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.TuFangCalculators
{
    public partial class BaseKengCaoDeductionCalculator
    {
        /// <summary>The components of the type (the reinforcement) that meet the pit.</summary>
        protected IList<ModelInstance> GetRebarCompoent(CalculatorOptions options, ComponentType type)
        {
            // This uses options.CurrentInstance rather than a base component, and the list is
            // empty when no component of that type meets it.
            return CurrentModel.GetIntersectComponents(options.CurrentInstance).Where(c => c.ComponentType == type).ToList();
        }
    }
}
