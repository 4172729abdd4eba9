/*
 * Maps another key to BaseZhuangShiDeductionCalculator through a subclass that overrides nothing.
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
    /// The container creates a new object per request, and the export keys this type as "LZKTQV"
    /// for IDeductionCalculator lookups.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi,
        "LZKTQV")]
    public class QiangMianWlzktqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
