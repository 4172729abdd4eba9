/*
 * Registers an empty calculator that inherits from BaseDeductionCalculator rather than
 * BaseZhuangShiDeductionCalculator, so it takes the general base behaviour despite its ZhuangShi
 * registration.
 */
using System.ComponentModel.Composition;


using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.Framework.Logger;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// One instance per import through NonShared; ComponentExport files it under
    /// IDeductionCalculator and ComponentType.ZhuangShi with key "LZKPDVA".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi,
        "LZKPDVA")]
    public class QiangMianWlzkpdvaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
