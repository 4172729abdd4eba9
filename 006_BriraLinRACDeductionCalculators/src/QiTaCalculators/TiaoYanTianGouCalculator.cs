/*
 * Registers sixteen deduction calculators for ComponentType.TiaoYanTianGou through attributes
 * alone, one class for each string key. Every class has an empty body, so all of its behavior
 * comes from BaseDeductionCalculator, and the classes differ only in the key passed to
 * ComponentExport. Because of PartCreationPolicy NonShared, the Managed Extensibility Framework
 * builds a new instance for each import instead of reusing one.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.DeductionCalculators;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// The third ComponentExport argument is all that sets this class apart from its siblings, and
    /// each key in this file is distinct.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiaoYanTianGou, "SKTGV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorSKTGV : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// Like every class here, it names IDeductionCalculator again next to BaseDeductionCalculator,
    /// so the exported type lists the interface directly.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiaoYanTianGou, "SKQLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorSKQLV : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// With NonShared, any state that BaseDeductionCalculator holds belongs to this one instance
    /// and is not reused by other imports.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiaoYanTianGou, "SKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorSKAZV : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiaoYanTianGou, "SKXBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorSKXBV : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// Keys do not share a fixed length: this one has six characters, while most of its neighbours
    /// have five.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiaoYanTianGou, "SKBTCB")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorSKBTCB : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// The keys fall into three runs by prefix: SK from here up, VK from here down, and D1K further
    /// on.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiaoYanTianGou, "VKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorVKBV : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiaoYanTianGou, "VKQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorVKQV : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiaoYanTianGou, "VKLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorVKLV : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiaoYanTianGou, "VKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorVKZV : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiaoYanTianGou, "VKLBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorVKLBV : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiaoYanTianGou, "VKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorVKAZV : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiaoYanTianGou, "VKTGV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorVKTGV : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// First of the four D1K keys, which follow the same empty-subclass pattern as the SK and VK
    /// runs.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiaoYanTianGou, "D1KBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorD1KBV : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiaoYanTianGou, "D1KXBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorD1KXBV : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiaoYanTianGou, "D1KLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorD1KLV : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// This is the longest key in the file at seven characters, and it is exported under the same
    /// component type as all the others.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiaoYanTianGou, "D1KTQLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorD1KTQLV : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
