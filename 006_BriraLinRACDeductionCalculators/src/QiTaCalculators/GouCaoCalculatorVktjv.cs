/*
 * Exports a QiTa deduction calculator for code VKTJV. Its only member overrides
 * GetDeductComponents and defers to the base class.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTa, "VKTJV")]
    public class GouCaoCalculatorVktjv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Passes the options through unchanged and returns whatever list the base implementation
        /// produces, with no filtering.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return base.GetDeductComponents(i);
        }
    }
}
