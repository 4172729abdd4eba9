/*
 * Chooses which child components of a QiTaMian component with code OFSKYDV get deducted. Only
 * GetDeductComponents is overridden, and all other steps come from BaseDeductionCalculator.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "OFSKYDV")]
    public class QiTaMianOfssekydvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            var buildComponent = i.Component;
            // A child is kept if its ConstructType is 包括在定额内容中 or it is marked IsDeleted. A
            // component with no matching children gives an empty list.
            return buildComponent.Children.Where(t => t.ConstructType == ConstructType.包括在定额内容中 || t.IsDeleted).ToList();
        }
    }
}
