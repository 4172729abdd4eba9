/*
 * Registers deduction calculators for the QiTaMian component type through MEF. Each is exported as
 * IDeductionCalculator under its own string key, and NonShared creation gives every import a fresh
 * instance. The classes hold no state. Those that override DedcutCompoent forward the options and
 * result object to a base overload together with a SqlDefind query constant and the flag true, so
 * the constant is what tells them apart. The class with an empty body keeps its base behaviour
 * unchanged, and it derives from BaseDeductionCalculator rather than
 * BaseZhuangShiDeductionCalculator.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Enums;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 扣墙面空洞的面积-0201020103UP-块料下
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator),
               ComponentType.QiTaMian, "KNOFEKYBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofekybvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 扣墙面空洞的面积-0201020104UP-块料中
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator),
               ComponentType.QiTaMian, "KNOFEKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofekzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        /// <summary>
        /// Override for the KNOFEKZV key; it only picks which query constant the shared base
        /// deduction runs with.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, BriraLin.RAC.Core.DB.Property.InterResult o)
        {
            // Hands i and o to the base overload unchanged, with the Pbdal column constant and the
            // flag set to true.
            base.DedcutCompoent(i, o, SqlDefind.Solution_Opening_Deduct_Column_For_Wall_Pbdal, true);
        }

        #endregion
    }

    /// <summary>
    /// 扣墙面空洞的面积-0201020105UP-块料高
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator),
               ComponentType.QiTaMian, "KNOFEKGZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofekgzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        /// <summary>
        /// Override for the KNOFEKGZV key, with the same shape as the KNOFEKZV one but a different
        /// constant.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, BriraLin.RAC.Core.DB.Property.InterResult o)
        {
            // Uses the Pbdah constant, the same one the KNOFEKQLV calculator passes, so both run
            // the same base deduction.
            base.DedcutCompoent(i, o, SqlDefind.Solution_Opening_Deduct_Column_For_Wall_Pbdah, true);
        }

        #endregion
    }

    /// <summary>
    /// 扣墙面空洞的面积-0201020106UP-块料贵
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator),
               ComponentType.QiTaMian, "KNOFEKGLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofekglvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        /// <summary>
        /// Override for the KNOFEKGLV key.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, BriraLin.RAC.Core.DB.Property.InterResult o)
        {
            // Selects the Pbsdal column constant, again with the flag true.
            base.DedcutCompoent(i, o, SqlDefind.Solution_Opening_Deduct_Column_For_Wall_Pbsdal, true);
        }

        #endregion
    }

    /// <summary>
    /// 扣墙面空洞面积-0201020107UP-块料墙裙
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator),
               ComponentType.QiTaMian, "KNOFEKQLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofekqlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        /// <summary>
        /// Override for the KNOFEKQLV key.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, BriraLin.RAC.Core.DB.Property.InterResult o)
        {
            // Passes the Pbdah constant, so this deduction matches the KNOFEKGZV calculator's
            // unless the base code tells the two keys apart.
            base.DedcutCompoent(i, o, SqlDefind.Solution_Opening_Deduct_Column_For_Wall_Pbdah, true);
        }

        #endregion
    }

    /// <summary>
    /// 扣除墙柱面空洞的面积-0201020202UP-块料安
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator),
               ComponentType.QiTaMian, "KNOFEKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofekazvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        /// <summary>
        /// Override for the KNOFEKAZV key, the only one in this group that does not use a
        /// Column_For_Wall constant.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, BriraLin.RAC.Core.DB.Property.InterResult o)
        {
            // Deducts through Solution_Opening_Deduct_Area instead of a per-wall column query.
            base.DedcutCompoent(i, o, SqlDefind.Solution_Opening_Deduct_Area, true);
        }

        #endregion
    }
}
