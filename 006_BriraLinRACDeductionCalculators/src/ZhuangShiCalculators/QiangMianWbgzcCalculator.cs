/*
 * Records a Wall-service deduction of the entity against its source wall for wall-face components
 * exported under WBGZC, provided the integer option is One and the base-class check passes.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property3d;
using BriraLin.RAC.Entities;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QM_WALL3D, "WBGZC")]
    public class QiangMianWbgzcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Output grows by at most one entry per call. When the option is not One, or the check
        /// fails, nothing is added.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 参照基础外表面积
            var param = i.IntergerParam;
            if (param == IntergerParam.One)
            {
                var ety = i.Entity;
                var source = i.OriginSource;
                if (CheackDeductionEntityAndSource(ety, source))
                {
                    // The casts throw InvalidCastException on mismatched runtime types.
                    o.Deductions.Add(new Deduction3d((IWall3d)source, (IElement3d)ety, ServiceType.Wall));
                    return;
                }
            }
            #endregion
        }
    }
}
