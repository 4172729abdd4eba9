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
    /// 墙面龙骨扣独立装饰面侧底层
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KCTMZXDKD, "MNTFEKQDVE"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoMntfekqdveCalculator : BaseZhuangShiDeductionCalculator,
        IDeductionCalculator
    {
    }

    /// <summary>
    /// 墙面龙骨扣独立装饰面底边
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KCTMZXDKD, "MNTFEKDVE"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoMntfekdveCalculator : BaseZhuangShiDeductionCalculator,
        IDeductionCalculator
    {
    }

    /// <summary>
    /// 墙面龙骨扣独立装饰面墙侧顶层
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KCTMZXDKD, "MNTFEKMCVE"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoMntfekmcveCalculator : BaseZhuangShiDeductionCalculator,
        IDeductionCalculator
    {
    }

    /// <summary>
    /// 墙面龙骨扣独立装顶板侧
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KCTMZXDKD, "MNTFEKCVE"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoMntfekcveCalculator : BaseZhuangShiDeductionCalculator,
        IDeductionCalculator
    {
    }

    /// <summary>
    /// 墙面龙骨扣独立装墙面侧
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KCTMZXDKD, "MNTFEKTCV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoMntfektcvCalculator : BaseZhuangShiDeductionCalculator,
        IDeductionCalculator
    {
    }
}

#pragma warning restore 1591
