/*
 * Registers a set of deduction calculators for the QiTaMian component type, each under its own
 * string key passed to ComponentExport alongside the IDeductionCalculator contract. None of the
 * classes adds members. Each one's behaviour comes entirely from its base class, either
 * BaseZhuangShiDeductionCalculator or BaseDeductionCalculator. The export key is what tells them
 * apart. NonShared creation means MEF builds a fresh instance for every import, so no calculator
 * state is shared between callers.
 */
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Empty body: the key MNOBACCC gets exactly the logic of BaseZhuangShiDeductionCalculator.
    /// Giving it its own handling means adding overrides here rather than changing the base, which
    /// the other ZhuangShi-based classes also use.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "MNOBACCC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnobacccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "MNOBACTCC")]
    public class QiTaMianMnobactccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// Derives from BaseDeductionCalculator rather than the ZhuangShi base, so this key uses the
    /// plain base logic. Changing its parent changes how this key is calculated.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "MNOBKYBV")]
    public class QiTaMianMnobkybvCalculator : BaseDeductionCalculator, IDeductionCalculator { }

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "OBBQSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianObbqscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "OBKYXV")]
    public class QiTaMianObkyxvCalculator : BaseDeductionCalculator, IDeductionCalculator { }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "OBKZTV")]
    public class QiTaMianObkztvCalculator : BaseDeductionCalculator, IDeductionCalculator { }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "OBKSXV")]
    public class QiTaMianObksxvCalculator : BaseDeductionCalculator, IDeductionCalculator { }

    /// <summary>
    /// The two attributes appear in either order across these classes, and their order does not
    /// change the export or the creation policy.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "OBBLBSC")]
    public class QiTaMianObblbscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "OBKTGV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianObktgvCalculator : BaseDeductionCalculator, IDeductionCalculator { }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "OBKTEVA")]
    public class QiTaMianObktevaCalculator : BaseDeductionCalculator, IDeductionCalculator { }

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "OBKPDVA")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianObkpdvaCalculator : BaseDeductionCalculator, IDeductionCalculator { }

    /// <summary>
    /// The KWOB-prefixed keys from here to the end share the ZhuangShi base, just like the MNOBAC
    /// and OBB keys above.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOBKBTCB")]
    public class QiTaMianKwobkbtcbCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOBKQDVE")]
    public class QiTaMianKwobkqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOBKDVE")]
    public class QiTaMianKwobkdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// A new QiTaMian key needs another class like this one with a unique export string. Its base
    /// class decides which shared calculation it uses.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOBKMCVE")]
    public class QiTaMianKwobkmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
