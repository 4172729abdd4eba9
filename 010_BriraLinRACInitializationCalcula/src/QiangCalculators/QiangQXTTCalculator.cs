/*
 * Publishes the unchanged QiangCommonCalculator behaviour as an IInitializationCalculator for
 * ComponentType.End_Business_Logic under the string "QXTT".
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    /// <summary>
    /// The class is internal, yet the export still lets the composition container supply it;
    /// NonShared gives each import its own instance.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.End_Business_Logic, "QXTT")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    class QiangQXTTCalculator : QiangCommonCalculator, IInitializationCalculator
    {
    }
}
