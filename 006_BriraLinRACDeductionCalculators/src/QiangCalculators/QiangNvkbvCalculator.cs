/*
 * Exports a deduction calculator whose only override replaces the source list. How those instances
 * are deducted comes entirely from BaseDeductionCalculator.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator),ComponentType.柱,"NVKBV")]
    public class QiangNvkbvCalculator:BaseDeductionCalculator,IDeductionCalculator
    {
        /// <summary>
        /// Supplies the instance set that the BaseQiangCalculator-derived calculators also use:
        /// GetFenzhiInstances with CorrectionTarget.NeiQiang and ComponentType.外墙.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return CorrectUtility.GetFenzhiInstances(CorrectionTarget.NeiQiang, ComponentType.外墙, i);
        }
       
    }
}
