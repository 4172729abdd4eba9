/*
 * Exported through MEF as the deduction calculator for DianCeng components under key "DCKZV", with
 * a new instance created for each import. Its only change from BaseDeductionCalculator is how it
 * picks the components to deduct: it takes the relation found with rule key RRDZKQT.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 构件扣减计算
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.DianCeng, "DCKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DianCengDeductorDckzv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        ///  获取可扣减构件集
        /// </summary>
        /// <param name="i">基本参数对象</param>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            //获取关系数据
            var resultRelation = this.GetRelation(i, RelationRuleKeys.RRDZKQT); 

            // The relation's DataSource is used as the deductible set as it stands, with no
            // filtering here.
            var refRelated = resultRelation.DataSource;

            // Whatever GetRelation produced is passed straight back to the caller.
            return refRelated;
        } 
        
    }
}
