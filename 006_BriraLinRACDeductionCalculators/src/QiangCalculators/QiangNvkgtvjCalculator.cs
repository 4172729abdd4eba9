/*
 * Registers an IDeductionCalculator for ComponentType.砼柱 under the key "NVKGTVJ". Unlike most of
 * its siblings, it derives directly from BaseDeductionCalculator and adds nothing to it.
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
    /// NonShared makes MEF hand each import a separate instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.砼柱, "NVKGTVJ"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNvkgtvjCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

    }
}
