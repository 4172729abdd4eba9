/*
 * Exports a calculator for ComponentType.外墙 under the key WQKYDV. It keeps
 * BaseDeductionCalculator's DedcutCompoent but overrides GetDeductComponents, which returns an
 * IList<ModelInstance>, so that it throws.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.外墙, "WQKYDV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWqkydvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Callers asking which model instances to deduct get an ApplicationException rather
            // than a list, empty or otherwise.
            throw new System.ApplicationException();
        }
    }
}
