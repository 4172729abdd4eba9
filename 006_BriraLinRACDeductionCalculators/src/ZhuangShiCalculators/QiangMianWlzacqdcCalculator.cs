/*
 * Exposes the BaseZhuangShiDeductionCalculator behaviour under its own key, with nothing
 * overridden or added in the class body.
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
    /// Fresh instance per import because of NonShared; a lookup by ComponentType.ZhuangShi with key
    /// "LZACQDC" resolves to this type.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi,
        "LZACQDC")]
    public class QiangMianWlzacqdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
