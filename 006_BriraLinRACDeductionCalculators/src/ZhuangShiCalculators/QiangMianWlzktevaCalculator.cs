/*
 * Like its siblings it adds no members, but it derives from BaseDeductionCalculator, so changes to
 * the ZhuangShi base class do not reach it.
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
    /// Export attribute comes first but registers the same way: IDeductionCalculator,
    /// ComponentType.ZhuangShi, key "LZKTEVA", with a new instance per import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi,
        "LZKTEVA")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianWlzktevaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
