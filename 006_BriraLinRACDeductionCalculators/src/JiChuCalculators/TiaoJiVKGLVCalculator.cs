using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Model;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 调，弯头计算
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RVAT, "VKGLV")]
    public class TiaoJiVKGLVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 按条件扣主管
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // 实例化输出结果列表
            var deductList = new List<ModelInstance>();
            // 得到当前工程的主管模型
            var pipelineList = GetModelInstances(i.ProVars.PipelinesFiltered, true);
            // 扣到弯头尺寸过滤后的主管列表里
            EachComponents(pipelineList, 29, DeductUtility.DeductElbowRoute, deductList, i);
            // 扣到接头在弯头内的主管列表里
            EachComponents(pipelineList, 30, DeductUtility.DeductUnionInRoute, deductList, i);
            // 输出结果（返回）
            return deductList;
        }
    }
}
