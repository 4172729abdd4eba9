/*
 * A wall calculator for ComponentType.WQQ under "WSKDALV" that keeps the inherited deduction step.
 * It changes only which components are deducted, keeping those the host contains.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.WQQ, "WSKDALV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWskdalvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Builds a new list by checking each entry of options.DeductComponents against the host's
        /// CheckIsContain. Order and duplicates are kept, and an empty input gives an empty list.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions options)
        {
            var list = new List<ModelInstance>();
            var hostModel = options.HostComponent.Components;
            var allDeductModel = options.DeductComponents;
            foreach (var deduct in allDeductModel)
            {
                // For example, with candidates A, B, C where only A and C are contained, the
                // result is A, C.
                bool isOk = hostModel.CheckIsContain(deduct);
                if (isOk)
                    list.Add(deduct);
            }
            return list;
        }
    }
}
