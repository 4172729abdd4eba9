/*
 * Exports a deduction calculator for QiTa components with code VKDGM. It adds no members, so every
 * deduction step comes from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// NonShared gives each MEF import its own new instance, so instances share no state.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    //申明该扣减计算器输出的构件类型及构件代号
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTa, "VKDGM")]
    public class GouCaoCalculatorVkdgm : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
