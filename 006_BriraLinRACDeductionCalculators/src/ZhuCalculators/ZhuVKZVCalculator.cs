/*
 * Calculator for the QXMaterial key VKZV, built on BaseDeductionCalculator, that overrides only
 * how the deduct component list is obtained.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using System.Collections;
namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QXMaterial,"VKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuVkzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // A fresh list is passed by ref together with the current component's
            // DeductComponents; whatever the base helper leaves in it is returned.
            List<ModelInstance> list = new List<ModelInstance>();
            base.RemoveDeductComponents_visitor(ref list, i.CurrentComponent.DeductComponents);
            return list;
        }
    }
}
