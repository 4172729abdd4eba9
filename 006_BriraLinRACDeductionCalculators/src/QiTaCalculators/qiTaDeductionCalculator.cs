/*
 * Registers deduction calculators for two component types, each keyed by a sub-code string in its
 * export attribute. Only the DKQLV calculator overrides anything: it loads the components of one
 * model category for the current model version, preloads two float properties, and keeps those
 * whose calculation sub-code is exactly DKQLV. Every other class has an empty body, so all of its
 * behavior comes unchanged from BaseDeductionCalculator. Because each class is marked NonShared,
 * the composition container creates a new instance for each import rather than reusing one.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    #region 构件扣减功能实现：挑檐天沟扣减栋檐底板净面积（DKQLV）
    /// <summary>
    /// The third argument is the sub-code this class is registered under. It is the same literal
    /// that IsDkqlvComponent filters on, so the two must be changed together.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.UndergroundMudWorkStuff_TYTG, "DKQLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorDKQLV : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// NoInlining keeps this override as its own call frame, so it appears by name in stack
        /// traces and profiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // The lookup uses the model version carried in the options, so components of other
            // versions are not returned.
            var pZucai = BCF.Component.ComponentBLLCollection.Find(i.ModelInfo.iVersion, BCF.Component.POModelCategory.FICS_ModelCategory);
            // Preload is given the names NetPerimeter and VerticalArea with float as the value
            // type. ToList materializes the result before any filtering.
            var pFrms = pZucai.Preload<float>("NetPerimeter", "VerticalArea").ToList();
            // The filter runs on the materialized list, so Preload is called for the whole
            // category before non-DKQLV components are dropped. If nothing matches, the method
            // returns an empty list, not null.
            pFrms = pFrms.Where(IsDkqlvComponent).ToList();
            return pFrms;
        }

        //是否为DKQLV构件
        bool IsDkqlvComponent(ModelInstance i)
        {
            // The sub-code is read once into a local, so both checks below see the same value.
            string sModelCalSubCode = i.ModelCalSubCode;
            // Null, empty and whitespace-only sub-codes are rejected before the comparison.
            if (string.IsNullOrWhiteSpace(sModelCalSubCode)) return false;

            // The string comparison is ordinal and case-sensitive. For example, "dkqlv" returns
            // false, and so does "DKQLV " with a trailing space.
            if (sModelCalSubCode == "DKQLV")      //计算子编码：挑檐天沟扣减栋檐底板净面积（DKQLV）
                return true;
            return false;
        }

    }
    #endregion

    #region 构件扣减功能实现：挑檐天沟扣减栋檐侧面积（DKAZV）
    /// <summary>
    /// Empty body, so sub-code DKAZV is handled entirely by the inherited BaseDeductionCalculator
    /// members.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.UndergroundMudWorkStuff_TYTG, "DKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorDKAZV : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 构件扣减功能实现：挑檐天沟扣减转角板净面积（DKBTCB）
    /// <summary>
    /// Same pattern for sub-code DKBTCB; no members are overridden.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.UndergroundMudWorkStuff_TYTG, "DKBTCB")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorDKBTCB : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 构件扣减功能实现：台阶侧壳外侧面积（CKAZV）
    /// <summary>
    /// From here on, the calculators are exported for the ExcavationMudWorkStuff_TJ component type
    /// instead. Each one differs from the others only in its sub-code string.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ExcavationMudWorkStuff_TJ, "CKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieCkazvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 构件扣减功能实现：台阶侧壳扣减底部平铺面积（CKKJV）
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ExcavationMudWorkStuff_TJ, "CKKJV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieCkkjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 构件扣减功能实现：台阶侧壳扣减台阶降板部分面积(CKTJV)
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ExcavationMudWorkStuff_TJ, "CKTJV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieCktjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 构件扣减功能实现：台阶侧壳扣减底板搭接面积(CKDJV)
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ExcavationMudWorkStuff_TJ, "CKDJV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieCkdjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 构件扣减功能实现：台阶侧壳扣减底板下降板部分面积(CKFBV)
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ExcavationMudWorkStuff_TJ, "CKFBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieCkfbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 构件扣减功能实现：台阶侧壳扣减挂板投影面积(CKGZV)
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ExcavationMudWorkStuff_TJ, "CKGZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieCkgzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 构件扣减功能实现：台阶侧壳扣减垂直割角面积（CKLBV）
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ExcavationMudWorkStuff_TJ, "CKLBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieCklbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 构件扣减功能实现：台阶侧壳扣减侧面面积(CKZV)
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ExcavationMudWorkStuff_TJ, "CKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieCkzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 构件扣减功能实现：台阶侧壳扣减投影面积(CKQV)
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ExcavationMudWorkStuff_TJ, "CKQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieCkqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 构件扣减功能实现：台阶垫扣减底部平铺面积(VKAZV)
    /// <summary>
    /// The sub-codes from here on start with VK instead of CK, but the classes are still empty and
    /// rely only on the base class.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ExcavationMudWorkStuff_TJ, "VKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieVkazvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 构件扣减功能实现：台阶垫扣减底版搭接面积(VKKJV)
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ExcavationMudWorkStuff_TJ, "VKKJV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieVkkjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 构件扣减功能实现：台阶垫扣减台阶降板部分面积(VKTJV)
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ExcavationMudWorkStuff_TJ, "VKTJV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieVktjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 构件扣减功能实现：台阶垫扣减底板下降板部分面积(VKDJV)
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ExcavationMudWorkStuff_TJ, "VKDJV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieVkdjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 构件扣减功能实现：台阶垫扣减挂板投影面积(VKFBV)
    /// <summary>
    /// This is the last registration, for VKFBV. Like the others, it adds no members of its own.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ExcavationMudWorkStuff_TJ, "VKFBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieVkfbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

}
