/*
 * Provides an empty subclass so a further key maps to the calculation already implemented in
 * BaseZhuangShiDeductionCalculator.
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
    /// The container builds a new object per request rather than reusing one; the export keys this
    /// calculator as "LZACTCC" within ComponentType.ZhuangShi.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi,
        "LZACTCC")]
    public class QiangMianWlzactccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
