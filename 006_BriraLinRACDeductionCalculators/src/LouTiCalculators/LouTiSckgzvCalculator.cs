/*
 * Registers the SCKGZV deduction calculator with no members of its own, so every behaviour is
 * inherited from BaseDeductionCalculator.
 */
namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;

    using BriraLin.RAC.Core.DB.Property;

    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RvtWrapper.Core.DB.Architecture;

    using System.ComponentModel.Composition;
    using BriraLin.Framework.Utils;

    /// <summary>
    /// NonShared creation means each import gets a separate instance; add overrides here to change
    /// SCKGZV handling.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SCKGZV, "SCKGZV")]
    public class LouTiSckgzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

    }
}
