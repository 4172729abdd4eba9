/*
 * Registers deduction calculators for the QiTaMian component type with MEF. Each class is exported
 * as IDeductionCalculator under its own key string. Because of the NonShared creation policy, each
 * import gets a new instance. Every class but one derives from BaseZhuangShiDeductionCalculator
 * and overrides DedcutCompoent with an empty body, so a call with any CalculatorOptions and
 * InterResult returns without touching the result. The class exported under KWOFEKYBV instead
 * derives from BaseDeductionCalculator and overrides nothing, so it runs whatever that base
 * supplies. The region names split the keys into exterior-wall and interior-wall groups.
 */
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    #region 外墙面 - 单块踢脚线扣减计算
    /// <summary>
    /// 单块踢脚线扣减计算
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFEKTQV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofektqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// For the key KWOFEKTQV no deduction is computed, and moduleQuantityResult comes back
        /// exactly as passed in, since neither parameter is read.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions optionParam, InterResult moduleQuantityResult)
        {
        }
    }
    #endregion

    #region 外墙面 - 操作面扣减计算
    /// <summary>
    /// 操作面扣减计算
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFEACQDC"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofeacqdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The body is empty and never calls base.DedcutCompoent, so any inherited logic is skipped
        /// for this key.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions optionParam, InterResult moduleQuantityResult)
        {
        }
    }
    #endregion

    #region 外墙面 - 操作面单侧长度扣减计算
    /// <summary>
    /// 操作面单侧长度扣减计算
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFEACDC"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofeacdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Does nothing, so any deduction logic in BaseZhuangShiDeductionCalculator is bypassed for
        /// this key.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions optionParam, InterResult moduleQuantityResult)
        {
        }
    }
    #endregion

    #region 外墙面 - 操作面单侧厚度扣减计算
    /// <summary>
    /// 操作面单侧厚度扣减计算
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFEACMCC"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofeacmccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// A caller that dispatches to this calculator gets no change to the quantities held in
        /// moduleQuantityResult.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions optionParam, InterResult moduleQuantityResult)
        {
        }
    }
    #endregion

    #region 外墙面 - 操作面单侧厚度小侧扣减计算
    /// <summary>
    /// 操作面单侧厚度小侧扣减计算
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFEACCC"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofeacccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Like its sibling calculators, this key resolves to a calculator that deducts nothing.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions optionParam, InterResult moduleQuantityResult)
        {
        }
    }
    #endregion

    #region 外墙面 - 操作面厚度总长度扣减计算
    /// <summary>
    /// 操作面厚度总长度扣减计算
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFEACTCC"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofeactccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Returns immediately, and a null optionParam or moduleQuantityResult causes no exception
        /// here because neither is dereferenced.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions optionParam, InterResult moduleQuantityResult)
        {
        }
    }
    #endregion

    #region 外墙面 - 使用标记扣减计算
    /// <summary>
    /// 使用标记扣减计算
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFEKYBV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofekybvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 外墙面 - 周长扣减计算
    /// <summary>
    /// 周长扣减计算
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFEKZV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofekzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The empty body makes the outcome for this key the same whatever options are passed.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions optionParam, InterResult moduleQuantityResult)
        {
        }
    }
    #endregion

    #region 外墙面 - 工程量标记扣减计算
    /// <summary>
    /// 工程量标记扣减计算
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFEKGZV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofekgzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Writes nothing into moduleQuantityResult, so any quantity already stored there stays as
        /// it was.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions optionParam, InterResult moduleQuantityResult)
        {
        }
    }
    #endregion

    #region 外墙面 - 工程量分离计算标记扣减计算
    /// <summary>
    /// 工程量分离计算标记扣减计算
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFEKGLV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofekglvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Unlike the KWOFEKYBV calculator, which inherits its behaviour, this class explicitly
        /// replaces the inherited method with one that has no statements.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions optionParam, InterResult moduleQuantityResult)
        {
        }
    }
    #endregion

    #region 外墙面 - 工程量分离计算名称扣减计算
    /// <summary>
    /// 工程量分离计算名称扣减计算
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFEKQLV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofekqlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Exporting this class registers the key, but no deduction work is attached to it.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions optionParam, InterResult moduleQuantityResult)
        {
        }
    }
    #endregion

    #region 外墙面 - 做法标记扣减计算
    /// <summary>
    /// 做法标记扣减计算
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFEKAZV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofekazvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// No statements run and there are no side effects, so calling it repeatedly changes
        /// nothing.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions optionParam, InterResult moduleQuantityResult)
        {
        }
    }
    #endregion

    #region 内墙面 - 单块楼地面块料扣减计算
    /// <summary>
    /// 单块楼地面块料扣减计算
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KNOFEKQDVE"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofekqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// This is the first of the interior-wall keys, and like the exterior-wall ones it performs
        /// no deduction and leaves both arguments untouched.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions optionParam, InterResult moduleQuantityResult)
        {
        }
    }
    #endregion

    #region 内墙面 - 单块踢脚线扣减计算
    /// <summary>
    /// 单块踢脚线扣减计算
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KNOFEKDVE"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofekdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The last calculator here is also empty: neither optionParam nor moduleQuantityResult is
        /// read or modified.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions optionParam, InterResult moduleQuantityResult)
        {
        }
    }
    #endregion
}
