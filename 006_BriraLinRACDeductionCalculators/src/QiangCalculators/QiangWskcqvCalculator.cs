/*
 * A wall calculator for ComponentType.WQQ under "WSKCQV", with one instance per import. It narrows
 * the deduction targets to the host's DownInstance, then adds member-level negative volume and
 * weight after the base deduction.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Collections;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.WQQ, "WSKCQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWskcqvCalculator : BaseQiangCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Ignores options.DeductComponents and returns a new one-item list holding the host's
        /// DownInstance; if that is null, the list still has one entry, a null.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions options)
        {
            return new List<ModelInstance> { options.HostComponent.Components.DownInstance };
        }
        public override void DedcutCompoent(CalculatorOptions options, InterResult result)
        {
            // The base deduction runs before the member negative volume and weight steps.
            base.DedcutCompoent(options, result);
            CalculateMemberNegativeVolumeResult(options);
            CalculateMemberNegativeWeightResult(options);
        }
    }
}
