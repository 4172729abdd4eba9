/*
 * Registers the GouCao deduction calculator for "TKLTV" as an IDeductionCalculator export. Every
 * behaviour is inherited unchanged from BaseDeductionCalculator, and NonShared means no instance
 * is shared between MEF imports.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Instances;
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    [ComponentExportAttribute(typeof (IDeductionCalculator), ComponentType.GouCao, "TKLTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GouCaoCalculatorTkltv : BaseDeductionCalculator, IDeductionCalculator
    {
    
    }
}
