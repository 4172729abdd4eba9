/*
 * Registers the SCKBTCB deduction calculator. It declares no members, so all behaviour comes from
 * BaseDeductionCalculator.
 */
namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    using System.ComponentModel.Composition;

    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RvtWrapper.Core.DB.Architecture;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;

    /// <summary>
    /// NonShared creation gives each import a separate instance; overrides placed here change
    /// SCKBTCB handling.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SCKBTCB, "SCKBTCB")]
    public class LouTiSckbtcbCalculator : BaseDeductionCalculator, IDeductionCalculator
    {


    }
}
