/*
 * Exports an IDeductionCalculator for component type DBDuiXiangWaiWeiShiMian under key "TTKTEVA".
 * The creation policy is NonShared, so each import gets a new instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The class declares no members, so all of its behaviour is inherited unchanged from
    /// BaseDeductionCalculator.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.DBDuiXiangWaiWeiShiMian, "TTKTEVA")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoTtktevaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
