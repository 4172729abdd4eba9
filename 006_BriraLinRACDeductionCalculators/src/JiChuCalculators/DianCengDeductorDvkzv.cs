/*
 * Supplies the deduction calculator registered under ComponentType.DCKC with key "DVKZV".
 * GetDeductComponents gives the inherited GetAroundAndPlaceHolderInstances its options and an
 * inline ProType test, and returns that helper's result directly.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// NonShared lets MEF create a new instance for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DCKC, "DVKZV")]
    public class DianCengDeductorDvkzv : BaseDeductionCalculator,IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // The lambda accepts the same ComponentType values as the IsDeductType methods of the
            // sibling calculators and rejects every other ProType. Changing that set here does not
            // change those methods.
            return GetAroundAndPlaceHolderInstances(i, m => m.ProType == ComponentType.QT || m.ProType == ComponentType.MQ || m.ProType == ComponentType.QK || m.ProType == ComponentType.MQ || m.ProType == ComponentType.YJGDJBS || m.ProType == ComponentType.STXYZAF || m.ProType == ComponentType.YJGZHUA || m.ProType == ComponentType.YJGXJT || m.ProType == ComponentType.YJGTZTJ || m.ProType == ComponentType.YJGZH || m.ProType == ComponentType.YJGXMBJKB || m.ProType == ComponentType.YJGLM || m.ProType == ComponentType.YJGKHLL);
        }
    }
}
