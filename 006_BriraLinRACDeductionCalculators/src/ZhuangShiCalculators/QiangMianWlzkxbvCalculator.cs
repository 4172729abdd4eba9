/*
 * Declares an empty calculator built on BaseDeductionCalculator, so it follows the general base
 * logic rather than the ZhuangShi-specific base while being registered as ZhuangShi.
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
    /// NonShared yields a fresh instance for every import; ComponentExport ties this type to
    /// ComponentType.ZhuangShi and key "LZKXBV".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi,
        "LZKXBV")]
    public class QiangMianWlzkxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
