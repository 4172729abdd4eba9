/*
 * Publishes the unchanged BaseCalculator behaviour as an IInitializationCalculator for
 * ComponentType.AnLiang under the string "SSGJ".
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    /// <summary>
    /// This one inherits BaseCalculator directly, unlike its AnLiang siblings, which inherit
    /// LiangCommonCalculator; NonShared gives each import its own instance.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.AnLiang, "SSGJ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AnLiangSsgjCalculator : BaseCalculator, IInitializationCalculator
    {
    }
}
