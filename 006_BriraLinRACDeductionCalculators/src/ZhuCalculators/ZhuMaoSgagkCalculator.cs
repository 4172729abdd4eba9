using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

#pragma warning disable 1591

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// 金属网面积
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZAJH, "SGAGK5")]
    public class ZhuMaoSgagk5Calculator : BaseZhuDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 钢丝网面积
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZAJH, "SGAGK6")]
    public class ZhuMaoSgagk6Calculator : BaseZhuDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 镀锌铁丝网面积
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZAJH, "SGAGK7")]
    public class ZhuMaoSgagk7Calculator : BaseZhuDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 砖瓦面积
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZAJH, "SGAGK8")]
    public class ZhuMaoSgagk8Calculator : BaseZhuDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 加气混凝土体积
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZAJH, "SGAGK9")]
    public class ZhuMaoSgagk9Calculator : BaseZhuDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 泡沫混凝土体积
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZAJH, "SGAGK10")]
    public class ZhuMaoSgagk10Calculator : BaseZhuDeductionCalculator, IDeductionCalculator
    {
    }
}
