/*
 * Selects "VKNQV" deduction candidates from the container's Current list. IsVknqv keeps only
 * non-null RC instances whose non-blank name ends with Constant.VKNQV, and the matches are copied
 * into an array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.DB.Component.Options;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QuanLiang, "VKNQV")]
    public class QuanLiangVknqvCalculator :BaseDeductionCalculator,IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return i.Container.Current.Where(c => IsVknqv(c)).ToArray();

        }
       
        private bool IsVknqv(ModelInstance i)
        {
            // Rejecting null, non-RC and blank names first means EndsWith only runs on a non-null
            // name. For example, an RC instance whose name is only spaces is rejected here.
            if (i == null || i.ModelType != ModelType.RC || string.IsNullOrWhiteSpace(i.Name))
                return false;
            return i.Name.EndsWith(Constant.VKNQV);
            
        }
    }
}
