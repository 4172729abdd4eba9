/*
 * Registers a calculator for the QXMaterial key VKTGLV; the class adds no members, so all its
 * behavior is inherited from BaseZhuDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// NonShared gives each import its own instance.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QXMaterial, "VKTGLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuVktglvCalculator : BaseZhuDeductionCalculator, IDeductionCalculator
    {
    }
}
