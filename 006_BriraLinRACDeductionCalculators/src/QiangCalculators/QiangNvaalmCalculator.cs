/*
 * Registers an IDeductionCalculator for ComponentType.砼柱 under the key "NVAALM". The class adds no
 * members, so all of its deduction work is inherited from BaseQiangCalculator.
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
    /// NonShared makes MEF create a new instance for each import, so no instance is shared between
    /// callers.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.砼柱, "NVAALM"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNvaalmCalculator : BaseQiangCalculator, IDeductionCalculator
    {
    }
}
