/*
 * Registers fourteen deduction calculators for the QiangMian component type, each an empty class
 * that adds no members and takes all its behaviour from its base class. The string in each
 * ComponentExport attribute is the only thing that tells them apart in the code shown. Eleven
 * classes derive from BaseZhuangShiDeductionCalculator and three from BaseDeductionCalculator, so
 * moving a code from one group to the other changes which base logic runs for it. No class here
 * declares any state of its own.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// With CreationPolicy.NonShared, MEF builds a fresh instance for each import, so any state a
    /// base class keeps is never shared between callers. Each export pairs the interface, the
    /// component type and a code string. If two classes used the same string, they would register
    /// with identical attribute values.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangMian, "MWWFEKDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfekdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangMian, "MWWFEKMCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfekmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangMian, "MWWFEKCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfekcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangMian, "MWWFEKTCV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfektcvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangMian, "MWWFEKBTCB")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfekbtcbCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangMian, "MWWFEKJCBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfekjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangMian, "MWWFEKTLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfektlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// This class and the next two derive from BaseDeductionCalculator instead of
    /// BaseZhuangShiDeductionCalculator, unlike every other class in this file.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangMian, "MWWFEKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfekbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangMian, "MWWFEKLTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfekltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangMian, "MWWFEKXBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfekxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// From this class to the end of the file, every calculator derives from
    /// BaseZhuangShiDeductionCalculator again.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangMian, "MWWFEKTQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfektqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// The code strings from here on carry a different prefix after MWWFE. The attributes and base
    /// class follow the same pattern as the classes above.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangMian, "MWWFEACQDC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfeacqdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangMian, "MWWFEACDC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfeacdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// Adding a code means adding a class with both attributes and the right base class. Its body
    /// can stay empty, as these do.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangMian, "MWWFEACMCC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfeacmccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
