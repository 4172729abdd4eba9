/*
 * Selects "VKWQV" deduction candidates. IsVkwqv keeps the non-null RC instances in the container's
 * Current list whose non-blank name begins with Constant.VKWQV. This is a prefix test, where the
 * VKNQV calculator tests a suffix.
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
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QuanLiang, "VKWQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
   public class QuanLiangVkwqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

       public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
       {

         return i.Container.Current.Where(c => IsVkwqv(c)).ToArray();

       }
       private bool IsVkwqv(ModelInstance i)
       {

           // Rejecting null, non-RC and blank-named instances before StartsWith keeps the string
           // call from meeting a null name.
           if (i == null || i.ModelType != ModelType.RC || string.IsNullOrWhiteSpace(i.Name))
               return false;
           return i.Name.StartsWith(Constant.VKWQV);


       }
    }
}
