/*
 * Declares empty calculator classes as composition parts, each exported under IDeductionCalculator
 * with ComponentType.QiangQun and its own string code. None of the classes adds members, so every
 * calculation comes from the base class it extends. That base is BaseZhuangShiDeductionCalculator
 * for most of them and BaseDeductionCalculator for the codes ending in BV, LTV and XBV. Each class
 * is marked NonShared, so the composition container builds a fresh instance for every import
 * rather than reusing one.
 */
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RAC.Core.DB.Component;

    /// <summary>
    /// The string code is the only thing that sets this export apart from its siblings, since the
    /// interface and component type are the same for each; changing it changes the key the class is
    /// exported under, not its behavior.
    /// </summary>
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KNQFSKQDVE")]
    public class QiangQunKnqfskqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KNQFSKDVE")]
    public class QiangQunKnqfskdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KNQFSKMCVE")]
    public class QiangQunKnqfskmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KNQFSKCVE")]
    public class QiangQunKnqfskcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KWQFSKAZV")]
    public class QiangQunKwqfskazvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KWQFSKQLV")]
    public class QiangQunKwqfskqlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KNQFSKTQV")]
    public class QiangQunKnqfsktqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KNQFSKTCV")]
    public class QiangQunKnqfsktcvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KNQFSKJCBS")]
    public class QiangQunKnqfskjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KNQFSKTLV")]
    public class QiangQunKnqfsktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// Unlike the classes above, this one extends BaseDeductionCalculator rather than the ZhuangShi
    /// base, so it runs that base's inherited logic; swapping the base class changes what this code
    /// computes.
    /// </summary>
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KNQFSKBV")]
    public class QiangQunKnqfskbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// Also built on BaseDeductionCalculator, like the class above.
    /// </summary>
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KNQFSKLTV")]
    public class QiangQunKnqfskltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// This is the last of the codes on BaseDeductionCalculator; the class after it returns to
    /// BaseZhuangShiDeductionCalculator.
    /// </summary>
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KNQFSKXBV")]
    public class QiangQunKnqfskxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// A new code is added by copying this pattern: an empty class with both attributes and the
    /// chosen base. Without PartCreationPolicy, the container's default creation policy would apply
    /// instead of one instance per import.
    /// </summary>
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KNQFSACQDC")]
    public class QiangQunKnqfsacqdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
