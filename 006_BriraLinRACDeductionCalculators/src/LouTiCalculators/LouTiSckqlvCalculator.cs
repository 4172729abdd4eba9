/*
 * Registers the SCKQLV deduction calculator without members of its own, leaving every step to
 * BaseDeductionCalculator.
 */
namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    using System.ComponentModel.Composition;

    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;

    using BriraLin.RAC.Core.DB.Property;

    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RvtWrapper.Core.DB.Architecture;

    using BriraLin.Framework.Utils;

    /// <summary>
    /// NonShared creation yields a separate instance per import; override base members here to
    /// change SCKQLV deduction.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SCKQLV, "SCKQLV")]
    public class LouTiSckqlvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

    }
}
