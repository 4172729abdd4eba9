/*
 * Publishes the unchanged LiangCommonCalculator behaviour as an IInitializationCalculator for
 * ComponentType.AnLiang under the string "L".
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    /// <summary>
    /// NonShared makes MEF build a fresh instance for each import, so separate importers never
    /// share one calculator.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.AnLiang, "L")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AnLiangLCalculator : LiangCommonCalculator, IInitializationCalculator
    {
    }
}
