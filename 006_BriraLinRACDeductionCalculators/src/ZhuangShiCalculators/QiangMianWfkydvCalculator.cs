/*
 * A calculator registered under QIANGMIANWF with the key WFKYDV, new for each import. It keeps
 * BaseDeductionCalculator's deduction and only narrows which models are returned as deduction
 * components.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Rules;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport( typeof( IDeductionCalculator ), ComponentType.QIANGMIANWF, "WFKYDV" )]
    [PartCreationPolicy( CreationPolicy.NonShared )]
    /// <summary>
    /// 墙面-顶棚找平-粗砂浆（抗裂砂浆)
    /// </summary>
    public class QiangMianWfkydvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Only WALL models qualify, because the parentheses apply the WALL test to both finish
        /// tests. A wall passes if its finish component type is in
        /// WallLayerPropertyInfo.GetComponentTypes() or if HasFinishByFinishLayer holds.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents( CalculatorOptions option)
        {
         
            return (from m in option.SelectModels
                    where m.ComponentType == ComponentType.WALL &&
                          (
                              WallLayerPropertyInfo.GetComponentTypes().Contains( (ComponentType)m.GetFinishComponentType() ) ||
                              WallPropertyHelps.HasFinishByFinishLayer( m )
                          )
                    select m).ToList();
        }
    }
}
