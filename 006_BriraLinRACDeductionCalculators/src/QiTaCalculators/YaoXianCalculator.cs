/*
 * Declares fifteen calculator classes with empty bodies, so all of their behaviour comes from
 * BaseDeductionCalculator. Each class is tagged as an IDeductionCalculator for ComponentType.WallK
 * under its own key string, and that key is the only difference between them. PartCreationPolicy
 * from MEF marks each class NonShared, so the composition container builds a new instance for
 * every import instead of reusing one.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    #region 门窗的扣减计算
    /// <summary>
    /// The third ComponentExport argument is the key this calculator is found under. The keys in
    /// this file are all distinct, so changing one can leave another class sharing its key for
    /// WallK.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallK, "CKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorCkzv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region 门窗的扣减计算
    /// <summary>
    /// Because the body is empty, any change in calculation for this key alone needs an override
    /// added here. Until then it behaves exactly like the base class.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallK, "CKQV")]

    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorCkqv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region 门窗的扣减计算
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallK, "CKGZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorCkgzv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 门窗的扣减计算
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallK, "CKQLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorCkqlv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region 门窗的扣减计算
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallK, "CKGLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorCkglv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 门窗的扣减计算
    /// <summary>
    /// The DK group repeats the CK suffixes ZV, QV, GZV, QLV and GLV. It also adds LBV and LV,
    /// which have no CK class in this file.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallK, "DKLBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorDklbv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region 门窗的扣减计算
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallK, "DKLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorDklv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 门窗的扣减计算
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallK, "DKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorDkzv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region 门窗的扣减计算
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallK, "DKQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorDkqv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region 门窗的扣减计算
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallK, "DKGZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorDkgzv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 门窗的扣减计算
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallK, "DKQLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorDkqlv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region 门窗的扣减计算
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallK, "DKGLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorDkglv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 门窗的扣减计算
    /// <summary>
    /// The VK group covers only the suffixes LV, ZV and QV, so the other suffixes used above have
    /// no VK calculator here.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallK, "VKLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorVklv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region 门窗的扣减计算
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallK, "VKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorVkzv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region 门窗的扣减计算
    /// <summary>
    /// A new key needs its own class carrying both attributes, because the key is fixed on the
    /// class at compile time rather than chosen at runtime.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallK, "VKQV")]

    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorVkqv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
}
