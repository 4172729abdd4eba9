/*
 * Registers a QuanLiang calculator under the key "VAYYDV". Its only change to the
 * BaseDeductionCalculator behaviour is the deduction candidate list, which is the container's
 * whole Current collection.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.DB.Component.Options;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QuanLiang, "VAYYDV")]
    public class QuanLiangVayydvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // No filtering is done, so whatever Current holds is passed on as it is.
            return i.Container.Current;


        }
    }
}
