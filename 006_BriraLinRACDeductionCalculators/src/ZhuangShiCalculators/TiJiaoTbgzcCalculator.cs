/*
 * Exports an IDeductionCalculator for component type DBDuiXiangWaiWeiShiMian under key "TBGZC".
 * The creation policy is NonShared, so the composition container builds a new instance for each
 * import.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.DBDuiXiangWaiWeiShiMian, "TBGZC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoTbgzcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The override has an empty body and does not call the base, so a call leaves o unchanged
        /// and ignores i.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
