/*
 * Exports a QiTa deduction calculator for code VKWQV. GetDeductComponents defers to the base
 * class, and a private check tests an instance's DWGBlockName text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// NonShared gives each MEF import its own new instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    //申明该扣减计算器输出的构件类型及构件代号
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTa, "VKWQV")]
    public class GouCaoCalculatorVkwqv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Returns the base result for the same options without changing or filtering it.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return base.GetDeductComponents(i);
        }

        /// <summary>
        /// Reads the RealValue of the instance's DWGBlockName property and converts it with
        /// Convert.ToString. A null value becomes an empty string and yields false. The method
        /// returns true only when the text contains 沟槽.
        /// </summary>
        private bool isValid(ModelInstance i)
        {
            return Convert.ToString(i["DWGBlockName"].RealValue).Contains("沟槽");
        }
    }
}
