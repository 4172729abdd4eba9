/*
 * Declares three foundation deduction calculators, exported under the keys DVKCKJVP, DVKCDJVP and
 * DVKCTJVP, that apply one shared filter, plus a fourth, DVKZJV, that declares no members and so
 * takes all its behaviour from BaseDeductionCalculator. Each filtering calculator reads the items
 * from the options' GetDatas, keeps only ModelInstance objects, and drops those whose UD_Dangqcl
 * value contains BaseKcContants.U_DvKcKjvp. The remaining items are returned as a new list. The
 * export attribute registers each class for IDeductionCalculator under ComponentType.JiChu, and
 * the NonShared policy gives each import its own instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 独立基础混凝土扣减计算器
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof(IDeductionCalculator), ComponentType.JiChu, "DVKCKJVP")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]

    public class DianCengDeductorDvkckjvp : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Builds the candidate list in three steps. OfType discards nulls and items that are not
        /// ModelInstance, IsDeductable filters what is left, and ToList runs the query once so the
        /// caller gets a fixed list.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return i.GetDatas().OfType<ModelInstance>().Where(item => IsDeductable(item)==true).ToList();
        }

        /// <summary>
        /// 扣減条件：不包含MU类型"独立基础"
        /// </summary>
        private bool IsDeductable(ModelInstance instance)
        {
            var value = instance.GetValue(ModelFieldCalcEnum.UD_Dangqcl );
            // Returns true only when the UD_Dangqcl value lacks U_DvKcKjvp, so any item whose
            // value contains that constant is left out of the deduction list.
            return false == value.Contains(BaseKcContants.U_DvKcKjvp);
        }
    }

    /// <summary>
    /// Uses the same filter as the DVKCKJVP calculator above under its own key; only the order of
    /// the two members differs.
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof(IDeductionCalculator), ComponentType.JiChu, "DVKCDJVP")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]

    public class DianCengDeductorDvkcdjvp : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣減条件：不包含MU类型"独立基础"
        /// </summary>
        private bool IsDeductable(ModelInstance instance)
        {
            var value = instance.GetValue(ModelFieldCalcEnum.UD_Dangqcl);
            return false == value.Contains(BaseKcContants.U_DvKcKjvp);
        }

        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return i.GetDatas().OfType<ModelInstance>().Where(item => IsDeductable(item) == true).ToList();
        }
    }

    /// <summary>
    /// A third copy of the U_DvKcKjvp filter, under DVKCTJVP, so all three keys return identical
    /// lists for the same input.
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof(IDeductionCalculator), ComponentType.JiChu, "DVKCTJVP")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]

    public class DianCengDeductorDvkctjvp : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return i.GetDatas().OfType<ModelInstance>().Where(item => IsDeductable(item) == true).ToList();
        }

        /// <summary>
        /// 扣減条件：不包含MU类型"独立基础"
        /// </summary>
        private bool IsDeductable(ModelInstance instance)
        {
            var value = instance.GetValue(ModelFieldCalcEnum.UD_Dangqcl);
            return false == value.Contains(BaseKcContants.U_DvKcKjvp);
        }
    }

    /// <summary>
    /// 地下室-砖胎膜-扣除
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof(IDeductionCalculator), ComponentType.JiChu, "DVKZJV")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]

    public class DianCengDeductorDvkzjv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
