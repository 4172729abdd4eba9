/*
 * It declares no members, so every calculation step is inherited from
 * BaseZhuangShiDeductionCalculator and only the export attributes tell it apart.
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
    /// NonShared gives each import its own instance, and the export publishes it under
    /// WallPaintArea with the key MNWBKCVE.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallPaintArea, "MNWBKCVE")]
    public class QiangMianMnwbkcveCalculator : BaseZhuangShiDeductionCalculator
    {
    }
}
