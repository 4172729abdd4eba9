/*
 * Narrows the "VKLV" deduction candidates to the non-null RC instances in the container's Current
 * list whose name exactly equals one of three fixed names.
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

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QuanLiang, "VKLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangVklvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // The null and blank-name checks run first, so the name comparisons never see a null.
            // ToArray copies the matches into a fixed array.
            return i.Container.Current.Where(c => c != null && c.ModelType == ModelType.RC && !string.IsNullOrWhiteSpace(c.Name)
                && (c.Name == "构造柱" || c.Name == "圈梁" || c.Name == "过梁")).ToArray();
        }
    }
}
