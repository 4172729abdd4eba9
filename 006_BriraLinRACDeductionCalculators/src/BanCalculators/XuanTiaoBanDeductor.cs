/*
 * Declares fifteen deduction calculator types that add no members of their own, so every
 * calculation they perform comes from BaseDeductionCalculator. Each class differs from the others
 * only in the key string passed to its ComponentExport attribute, which exports it as
 * IDeductionCalculator under ComponentType.SHEET. The part creation policy on each type tells the
 * MEF container not to share instances.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.DeductionCalculators;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// NonShared makes the MEF container build a fresh instance for each request instead of reusing
    /// one, so any state the base class keeps is not shared between callers. The empty body means
    /// this type inherits all of its behaviour unchanged from BaseDeductionCalculator.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHEET, "SKXBV")]
    public class XuanTiaoBanDeductorSkxbv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHEET, "SKWTQV")]
    public class XuanTiaoBanDeductorSkwtqv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHEET, "SKTLV")]
    public class XuanTiaoBanDeductorSktlv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHEET, "SKTQLV")]
    public class XuanTiaoBanDeductorSktqlv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHEET, "SKTGLV")]
    public class XuanTiaoBanDeductorSktglv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHEET, "SKISXV")]
    public class XuanTiaoBanDeductorSkisxv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// Like the other classes here, only the export key sets this one apart. Changing the key
    /// changes what the class is exported under, but its calculation stays exactly the same as that
    /// of its siblings.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHEET, "SKGZV")]
    public class XuanTiaoBanDeductorSkgzv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHEET, "SKCLV")]
    public class XuanTiaoBanDeductorSkclv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHEET, "SKWCQV")]
    public class XuanTiaoBanDeductorSkwcqv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHEET, "SKNTQV")]
    public class XuanTiaoBanDeductorSkntqv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHEET, "SKNCQV")]
    public class XuanTiaoBanDeductorSkncqv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHEET, "SKAZV")]
    public class XuanTiaoBanDeductorSkazv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHEET, "SKTZTV")]
    public class XuanTiaoBanDeductorSktztv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHEET, "SKTYDV")]
    public class XuanTiaoBanDeductorSktydv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// All fifteen key strings in this file are distinct. A further variant would follow the same
    /// pattern: a new class with its own key and an empty body deriving from
    /// BaseDeductionCalculator.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHEET, "SKYTVE")]
    public class XuanTiaoBanDeductorSkytve : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
