/*
 * Declares nothing of its own, so its results come from BaseDeductionCalculator, and only the
 * export key sets it apart.
 */
using System.ComponentModel.Composition;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared makes MEF create a new instance per import, and the export is keyed WBKTEVA under
    /// WallPaintArea.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallPaintArea, "WBKTEVA")]
    public class QiangMianWbktevaCalculator : BaseDeductionCalculator
    {
    }
}
