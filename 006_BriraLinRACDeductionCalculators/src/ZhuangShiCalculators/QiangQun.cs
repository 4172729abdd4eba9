/*
 * Registers thirteen empty deduction calculators for the QiangQun component type, each under its
 * own code string. Every class is marked with ComponentExport for the IDeductionCalculator
 * contract. Each is also marked NonShared, so the Managed Extensibility Framework creates a fresh
 * instance for each request instead of reusing one. None of the classes adds members, so all their
 * behavior is inherited. Two of them build on BaseDeductionCalculator and the other eleven on
 * BaseZhuangShiDeductionCalculator, which makes the choice of base class the only behavioral
 * difference between entries.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// This class and the MNQFKYBV class further down are the only two here built directly on
    /// BaseDeductionCalculator. They therefore get the base deduction behavior without whatever
    /// BaseZhuangShiDeductionCalculator adds. Switching either one to the other base changes how
    /// its results are computed.
    /// </summary>
    [ComponentExport(
        typeof(IDeductionCalculator),
        BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangQun, //构配件类型
        "MNQFKXBV"
    )]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class QiangQunMnqfkxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// This is the first of eleven classes built on BaseZhuangShiDeductionCalculator. Each class in
    /// this group differs from the others only in its class name and the code string passed to
    /// ComponentExport.
    /// </summary>
    [ComponentExport(
        typeof(IDeductionCalculator),
        BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangQun, //构配件类型
        "MNQFKTQV"
    )]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class QiangQunMnqfktqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
    [ComponentExport(
        typeof(IDeductionCalculator),
        BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangQun, //构配件类型
        "MNQFACQDC"
    )]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class QiangQunMnqfacqdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
    /// <summary>
    /// All thirteen exports name the same contract and the same component type. The code string is
    /// therefore the only attribute argument that tells them apart, and each code in this file is
    /// distinct.
    /// </summary>
    [ComponentExport(
        typeof(IDeductionCalculator),
        BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangQun, //构配件类型
        "MNQFACDC"
    )]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class QiangQunMnqfacdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
    [ComponentExport(
        typeof(IDeductionCalculator),
        BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangQun, //构配件类型
        "MNQFACMCC"
    )]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class QiangQunMnqfacmccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
    [ComponentExport(
        typeof(IDeductionCalculator),
        BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangQun, //构配件类型
        "MNQFACCC"
    )]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class QiangQunMnqfacccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
    /// <summary>
    /// This closes the run of five codes sharing the MNQFAC prefix, all of which use the ZhuangShi
    /// base.
    /// </summary>
    [ComponentExport(
        typeof(IDeductionCalculator),
        BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangQun, //构配件类型
        "MNQFACTCC"
    )]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class QiangQunMnqfactccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// This class uses the plain BaseDeductionCalculator, like the MNQFKXBV class, although the two
    /// are declared apart from each other.
    /// </summary>
    [ComponentExport(
        typeof(IDeductionCalculator),
        BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangQun, //构配件类型
        "MNQFKYBV"
    )]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class QiangQunMnqfkybvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(
        typeof(IDeductionCalculator),
        BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangQun, //构配件类型
        "MNQFKZV"
    )]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class QiangQunMnqfkzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
    [ComponentExport(
        typeof(IDeductionCalculator),
        BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangQun, //构配件类型
        "MNQFKGZV"
    )]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class QiangQunMnqfkgzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
    [ComponentExport(
        typeof(IDeductionCalculator),
        BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangQun, //构配件类型
        "MNQFKGLV"
    )]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class QiangQunMnqfkglvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
    [ComponentExport(
        typeof(IDeductionCalculator),
        BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangQun, //构配件类型
        "MNQFKQLV"
    )]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class QiangQunMnqfkqlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// This is the last registration. A new code for this component type is added by copying one of
    /// these blocks with a new class name and a new code string. The base class is then chosen
    /// according to which of the two inherited behaviors the new code needs.
    /// </summary>
    [ComponentExport(
        typeof(IDeductionCalculator),
        BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangQun, //构配件类型
        "MNQFKAZV"
    )]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class QiangQunMnqfkazvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
