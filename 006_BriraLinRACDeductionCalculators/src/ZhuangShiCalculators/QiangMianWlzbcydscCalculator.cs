/*
 * Declares an empty calculator whose results come entirely from BaseZhuangShiDeductionCalculator,
 * distinguished from its siblings only by its export key.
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
    /// Each import gets its own instance through NonShared; ComponentExport registers it for
    /// ComponentType.ZhuangShi under key "LZBCYDSC".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi,
        "LZBCYDSC")]
    public class QiangMianWlzbcydscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
