/*
 * Publishes BaseQiangCalculator's inherited logic as the Qiang deduction calculator for key
 * "WWWAFQG". The class adds no members.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// NonShared makes each import receive a new instance. The export is identified by Qiang and
    /// the key string.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "WWWAFQG")]
    public class QiangWwwafqgCalculator : BaseQiangCalculator, IDeductionCalculator
    {
    }
}
