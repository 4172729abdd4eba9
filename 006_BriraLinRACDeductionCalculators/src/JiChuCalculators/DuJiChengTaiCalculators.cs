using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    ///     独基承台TKBV计算器。
    /// </summary>
    [ComponentExport(typeof (IDeductionCalculator), ComponentType.DuJiChengTai, "TKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DuJiChengTaiTKBVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    ///     独基承台TKQV计算器。
    /// </summary>
    [ComponentExport(typeof (IDeductionCalculator), ComponentType.DuJiChengTai, "TKQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DuJiChengTaiTKQVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    ///     独基承台TKTZTV计算器。
    /// </summary>
    [ComponentExport(typeof (IDeductionCalculator), ComponentType.DuJiChengTai, "TKTZTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DuJiChengTaiTKTZTVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    ///     独基承台TKZTV计算器。
    /// </summary>
    [ComponentExport(typeof (IDeductionCalculator), ComponentType.DuJiChengTai, "TKZTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DuJiChengTaiTKZTVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 独基承台CKZV计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DuJiChengTai, "CKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DuJiChengTaiCkzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 独基承台CKAZV计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DuJiChengTai, "CKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DuJiChengTaiCkazvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 独基承台CKBDV计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DuJiChengTai, "CKBDV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DuJiChengTaiCkbdvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 独基承台CKDJV计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DuJiChengTai, "CKDJV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DuJiChengTaiCkdjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 独基承台CKKJVA计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DuJiChengTai, "CKKJVA")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DuJiChengTaiCKKJVACalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 独基承台CKFBV计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DuJiChengTai, "CKFBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DuJiChengTaiCKFBVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 独基承台CKTJV计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DuJiChengTai, "CKTJV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DuJiChengTaiCKTJVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 独基承台CKLV计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DuJiChengTai, "CKLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DuJiChengTaiCKLVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 独基承台CKBV计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DuJiChengTai, "CKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DuJiChengTaiCKBVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 独基承台CKQV计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DuJiChengTai, "CKQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DuJiChengTaiCKQVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 独基承台CKTZTV计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DuJiChengTai, "CKTZTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DuJiChengTaiCKTZTVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 独基承台CKZTV计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DuJiChengTai, "CKZTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DuJiChengTaiCKZTVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 独基承台CKZJV计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DuJiChengTai, "CKZJV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DuJiChengTaiCKZJVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
