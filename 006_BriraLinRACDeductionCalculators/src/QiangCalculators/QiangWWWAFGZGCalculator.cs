/*
 * Registers BaseQiangCalculator's inherited behaviour as the Qiang deduction calculator for key
 * "WWWAFGZG". The class declares nothing.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// NonShared gives each import a fresh object. The export is keyed by ComponentType.Qiang and
    /// "WWWAFGZG".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "WWWAFGZG")]
    public class QiangWwwafgzgCalculator : BaseQiangCalculator, IDeductionCalculator
    {
    }
}
