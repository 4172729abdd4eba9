/*
 * This JalleRaComponent calculator overrides nothing and relies wholly on BaseDeductionCalculator
 * for choosing and deducting components.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// Exported under the key "VKTZTV", with NonShared making MEF construct a new instance for
    /// every import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.JalleRaComponent, "VKTZTV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class JalleRaVktztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
