/*
 * Exports a calculator for ComponentType.砼柱 with the key "NVAAZM". It declares nothing of its own,
 * so every deduction step comes unchanged from BaseQiangCalculator.
 */
namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RAC.DeductionCalculators;
    using BriraLin.RAC.Geometry;


    /// <summary>
    /// With CreationPolicy.NonShared, each import resolved through MEF receives its own fresh
    /// object.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.砼柱, "NVAAZM"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNvaazmCalculator : BaseQiangCalculator, IDeductionCalculator
    {
    }
}
