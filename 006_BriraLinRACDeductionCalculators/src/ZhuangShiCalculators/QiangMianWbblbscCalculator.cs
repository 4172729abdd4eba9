/*
 * It has no members, so all deduction logic is inherited from BaseZhuangShiDeductionCalculator,
 * and the export attributes are all that distinguish it.
 */
using System.ComponentModel.Composition;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared gives each import a separate instance, and the export appears under WallPaintArea
    /// with the key WBBLBSC.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallPaintArea, "WBBLBSC")]
    public class QiangMianWbblbscCalculator : BaseZhuangShiDeductionCalculator
    {
    }
}
