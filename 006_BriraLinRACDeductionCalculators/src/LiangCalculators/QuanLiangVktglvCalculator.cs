/*
 * Registers the "VKTGLV" QuanLiang calculator. It keeps the BaseDeductionCalculator behaviour,
 * except that its deduction candidates are the container's entire Current list, unfiltered.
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
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QuanLiang, "VKTGLV")]
    public class QuanLiangVktglvCalculator :BaseDeductionCalculator, IDeductionCalculator
    {

        public override IList<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // The container's own Current list is returned directly, so callers work on that same
            // collection.
            return i.Container.Current;


        }
    }

}
