/*
 * Deduction calculator exported as "MNWFEKAZV". It adds "计算数量" = "1" and "isDuplicate" = "False"
 * to o for the deducted instance. It then leaves all deduction work to SetCommonDeductionThings,
 * with no extra component list.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Categories;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MRRNMC, "MNWFEKAZV")]
    public class QiangMianMnwfekazvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 参数准备
            ModelInstance modelInstance = i.DebectInstance;
            //计算开始
            o.Parameters.Add(modelInstance, "计算数量", "1");
            // Both parameters are written before o is handed to SetCommonDeductionThings, so they
            // are already in o when it runs.
            o.Parameters.Add(modelInstance, "isDuplicate", "False");
            #endregion

            #region 扣减构件并生成预生成子图元
            var result = this.SetCommonDeductionThings(modelInstance, o);
            #endregion
        }
    }
}
