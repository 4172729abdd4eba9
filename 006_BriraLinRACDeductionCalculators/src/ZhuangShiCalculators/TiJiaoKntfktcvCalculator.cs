#pragma warning disable 1591

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    using System.Runtime.CompilerServices;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators;
    using BriraLin.RAC.Geometry;
    using System.ComponentModel.Composition;

    /// <summary>
    /// 天棚龙骨扣闪光灯孔槽
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KCTMZXDKD, "KNTFKTCV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoKntfktcvCalculator : BaseZhuangShiDeductionCalculator,
        IDeductionCalculator
    {
    }

    /// <summary>
    /// 天棚龙骨扣凸出饰面底层
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KCTMZXDKD, "KNTFACQDC"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoKntfacqdcCalculator : BaseZhuangShiDeductionCalculator,
        IDeductionCalculator
    {
    }

    /// <summary>
    /// 天棚龙骨扣饰面
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KCTMZXDKD, "KNTFACDC"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoKntfacdcCalculator : BaseZhuangShiDeductionCalculator,
        IDeductionCalculator
    {
    }

    /// <summary>
    /// 天棚龙骨扣墙侧底层
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KCTMZXDKD, "KNTFACMCC"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoKntfacmccCalculator : BaseZhuangShiDeductionCalculator,
        IDeductionCalculator
    {
    }

    /// <summary>
    /// 天棚龙骨扣天棚侧底层 
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KCTMZXDKD, "KNTFACCC"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoKntfacccCalculator : BaseZhuangShiDeductionCalculator,
        IDeductionCalculator
    {
    }

    /// <summary>
    /// 天棚龙骨扣天棚吸顶层
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KCTMZXDKD, "KNTFACTCC"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoKntfactccCalculator : BaseZhuangShiDeductionCalculator,
        IDeductionCalculator
    {
    }

    /// <summary>
    /// 天棚龙骨扣主墙侧
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KCTMZXDKD, "KNTFKZV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoKntfkzvCalculator : BaseZhuangShiDeductionCalculator,
        IDeductionCalculator
    {
    }

    /// <summary>
    /// 天棚龙骨扣主梁侧
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KCTMZXDKD, "KNTFKGZV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoKntfkgzvCalculator : BaseZhuangShiDeductionCalculator,
        IDeductionCalculator
    {
    }

    /// <summary>
    /// 天棚龙骨扣主梁底底层
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KCTMZXDKD, "KNTFKAZV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoKntfkazvCalculator : BaseZhuangShiDeductionCalculator,
        IDeductionCalculator
    {
    }
}

#pragma warning restore 1591
