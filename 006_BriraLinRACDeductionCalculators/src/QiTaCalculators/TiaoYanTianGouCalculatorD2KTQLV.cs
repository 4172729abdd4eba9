/*
 * Exports, through ComponentExport for CzDifBJZ under key "D2KTQLV", a MEF part created fresh for
 * each import whose only member forwards to BaseDeductionCalculator.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry;
using System.ComponentModel.Composition;
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.CzDifBJZ, "D2KTQLV")]
    public class TiaoYanTianGouCalculatorD2KTQLV : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Passing straight to the base stores the options and returns an empty list.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return base.GetDeductComponents(i);
        }
    }
}
