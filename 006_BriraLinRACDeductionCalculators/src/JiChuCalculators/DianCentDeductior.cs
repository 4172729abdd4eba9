/*
 * Registers eleven foundation deduction calculators under ComponentType.JiChu, each with its own
 * export key. Eight of them declare no members, so the components they select come entirely from
 * BaseDeductionCalculator. The other three override GetDeductComponents with one pattern: they
 * take the options' GetDatas, keep ModelInstance objects, and drop those whose UD_Dangqcl value
 * contains a marker constant. DBKZV and DBKCKJVP test for U_DvKcKjvp, while DBKCFBVP tests for
 * U_DbkCfbv, so which key is resolved decides which constant screens the input. NonShared creation
 * gives each import a fresh instance, and none of these classes declares fields of its own.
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
    /// 带形基础-砖胎膜-扣除
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof(IDeductionCalculator), ComponentType.JiChu, "DBKZV")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]

    public class DianCentDeductorDbkzv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Inline form of the filter used by the other calculators in this namespace: an item stays
        /// only when its UD_Dangqcl value does not contain U_DvKcKjvp. OfType removes nulls and
        /// other types before GetValue is reached, and ToList runs the query immediately rather
        /// than deferring it.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return i.GetDatas().OfType<ModelInstance>().Where(item => false == item.GetValue(ModelFieldCalcEnum.UD_Dangqcl).Contains(BaseKcContants.U_DvKcKjvp)).ToList();
        }
    }

    /// <summary>
    /// 地下室-板-扣除
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof(IDeductionCalculator), ComponentType.JiChu, "DBKBDV")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]

    public class DianCengDeductorDbkbdv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 地下室-梁-扣除
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof(IDeductionCalculator), ComponentType.JiChu, "DBKZJV")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]

    public class DianCengDeductorDbkzJv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 地下室-筏板基础-扣除
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof(IDeductionCalculator), ComponentType.JiChu, "DBKFBV")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]

    public class DianCengDeductorDbkfbv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// Exported under DBKKJVA with no members, so whatever it deducts is decided by
    /// BaseDeductionCalculator.
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof(IDeductionCalculator), ComponentType.JiChu, "DBKKJVA")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]

    public class DianCengDeductorDbkkjva : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 地下室-灌注桩-扣除
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof(IDeductionCalculator), ComponentType.JiChu, "DBKDJV")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]

    public class DianCengDeductorDbkdjv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 地下室-图集桩-扣除
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof(IDeductionCalculator), ComponentType.JiChu, "DBKTJV")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]

    public class DianCengDeductorDbktjv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 地下室-筏板基础后浇梁-扣除
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof(IDeductionCalculator), ComponentType.JiChu, "DBKZTV")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]

    public class DianCengDeductorDbkztv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 地下室-筏板基础后浇带-扣除
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof(IDeductionCalculator), ComponentType.JiChu, "DBKQV")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]

    public class DianCengDeductorDbkqv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// Unlike the other filtering calculators here, this one screens on U_DbkCfbv rather than
    /// U_DvKcKjvp.
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof(IDeductionCalculator), ComponentType.JiChu, "DBKCFBVP")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]

    public class DianCengDeductorDbkcfbvp : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return i.GetDatas().OfType<ModelInstance>().Where(item => IsDeductable(item) == true).ToList();
        }

        private bool IsDeductable(ModelInstance instance)
        {
            var value = instance.GetValue(ModelFieldCalcEnum.UD_Dangqcl);
            // Keeps an item only when its UD_Dangqcl value lacks U_DbkCfbv; the == false
            // comparison is simply a negation of Contains.
            return value.Contains(BaseKcContants.U_DbkCfbv) == false;
        }
    }

    /// <summary>
    /// Exported under DBKCKJVP, it repeats the filter of the DVKCKJVP calculator in the same
    /// namespace, so both keys select the same items from the same input.
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof(IDeductionCalculator), ComponentType.JiChu, "DBKCKJVP")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]

    public class DianCengDeductorDbkckjvp : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Each call reads GetDatas again and builds a new list, so the result reflects the options
        /// passed to that call and not any earlier one.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return i.GetDatas().OfType<ModelInstance>().Where(item => IsDeductable(item) == true).ToList();
        }

        /// <summary>
        /// 扣减条件：不包含MU类型"独立基础"
        /// </summary>
        private bool IsDeductable(ModelInstance instance)
        {
            var value = instance.GetValue(ModelFieldCalcEnum.UD_Dangqcl);
            // Returns true only when U_DvKcKjvp is absent from the UD_Dangqcl value.
            return false == value.Contains(BaseKcContants.U_DvKcKjvp);
        }
    }
}
