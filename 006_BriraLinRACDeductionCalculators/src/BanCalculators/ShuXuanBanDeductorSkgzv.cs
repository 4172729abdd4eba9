/*
 * Deduction calculator for code SKGZV that adds no members, so BaseDeductionCalculator supplies
 * all of its behavior.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Design;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;
using PvLogiciels;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// NonShared makes MEF create a separate instance for each requester.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.CompPlateExtendedValidX, "SKGZV")]
    public class ShuXuanBanDeductorSkgzv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
