/*
 * Restricts the deduction set for "CKQBTJV" to the parent-query results for the option's component
 * with type code 50357, overriding the base class method.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 人（手）孔井坑土方
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MODEL, "CKQBTJV")]
    public class FaBanCkqbtjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions option)
        {
            // The query starts from option.Component, and the matching instances come back as a
            // new list.
            return _Query.ParentQuery(option.Component).Where(IsDeductType).ToList();
        }

        private bool IsDeductType(ModelInstance i)
        {
            // Only code 50357 counts; every other component type is skipped.
            return (int)i.ComponentType == 50357;
        }
    }
}
