/*
 * Exports a ComponentType.砼柱 calculator keyed "NVKHJV" that inherits everything, unchanged, from
 * BaseDeductionCalculator rather than BaseQiangCalculator.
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
    /// Under CreationPolicy.NonShared, MEF constructs a new object for every import of this export.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.砼柱, "NVKHJV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNvkhjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

    }
}
