/*
 * Registers the "NVKSRLV" calculator for ComponentType.砼柱. With no members of its own, all
 * deduction logic is taken as-is from BaseQiangCalculator.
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
    /// NonShared means MEF does not cache this part, so each import gets a separate instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.砼柱, "NVKSRLV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNvksrlvCalculator : BaseQiangCalculator, IDeductionCalculator
    {
    }
}
