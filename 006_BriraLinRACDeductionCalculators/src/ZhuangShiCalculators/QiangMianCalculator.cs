/*
 * Registers fifteen wall deduction calculators for MEF composition, each an empty class that
 * exports IDeductionCalculator under ComponentType.WALL with its own string key. None of the
 * classes adds members, so every result comes from the base class it derives from: ten use
 * BaseZhuangShiDeductionCalculator and five use BaseDeductionCalculator. Which base a key gets is
 * the only choice made here, so moving a key from one base to the other changes its behaviour with
 * no further edit.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PvLogiciels.dotNetProtector.Runtime;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared makes the container build a new instance for every import, so any state the base
    /// class keeps belongs to one consumer; each export in this file carries a distinct key.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALL, "KNWBKTLV")]
	[Native]
    public class QiangMianKnwbktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// This is the first class here that derives from BaseDeductionCalculator instead of
    /// BaseZhuangShiDeductionCalculator, so its results come from that base's logic alone.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALL, "KNWBKBV")]
   [Native]
    public class QiangMianKnwbkbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALL, "KNWBKLTV")]
   [Native]
    public class QiangMianKnwbkltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALL, "KNWBKXBV")]
   [Native]
    public class QiangMianKnwbkxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALL, "KNWBKTQV")]
   [Native]
    public class QiangMianKnwbktqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALL, "KNWBACQDC")]
   [Native]
    public class QiangMianKnwbacqdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALL, "KNWBACDC")]
   [Native]
    public class QiangMianKnwbacdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// This is another BaseDeductionCalculator export, placed among ZhuangShi ones; keep the base
    /// class in mind when reordering or copying entries.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALL, "KNWBACMCC")]
   [Native]
    public class QiangMianKnwbacmccCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALL, "KNWBACCC")]
   [Native]
    public class QiangMianKnwbacccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALL, "KNWBACTCC")]
   [Native]
    public class QiangMianKnwbactccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// This is the last BaseDeductionCalculator export in the file; every class after it uses the
    /// ZhuangShi base.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALL, "KNWBKYBV")]
   [Native]
    public class QiangMianKnwbkybvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// From here the keys begin with a different prefix, yet all four of these classes still share
    /// BaseZhuangShiDeductionCalculator.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALL, "KWWBKBTCB")]
   [Native]
    public class QiangMianKwwbkbtcbCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALL, "KWWBKQDVE")]
   [Native]
    public class QiangMianKwwbkqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALL, "KWWBKDVE")]
   [Native]
    public class QiangMianKwwbkdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// To add a calculator, copy an empty class with the same attributes, give it a new key and
    /// choose its base class.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALL, "KWWBKMCVE")]
   [Native]
    public class QiangMianKwwbkmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
