/*
 * Supplies deduction calculators for ComponentType.OtherCover, each exported through MEF as an
 * IDeductionCalculator under its own code string. Most classes override DedcutCompoent with the
 * same body. That body casts the input model to I_QiTaMian, measures its area with
 * Caculator.CalculateModelArea against i.Reference, zeroes all three deduction fields on the
 * InterResult and reports the full area as Final. The unit string decides whether that area is
 * also written back into the model's Quantity or the model's Quantity is cleared. Classes with
 * empty bodies rely entirely on the base class they extend, and one class also overrides
 * GetDeductComponents to return null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared makes MEF build a fresh calculator for each import instead of reusing one
    /// instance; the code "KNOBACTCC" in the export attribute is what separates this export from
    /// its siblings of the same ComponentType.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.OtherCover, "KNOBACTCC")]
    public class QiTaMianKnobactccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Nothing is subtracted here: all three deduction fields are set to zero in both branches,
        /// so Final always equals the raw area, and only model.Quantity differs between the
        /// branches.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Direct cast, so a model that is not an I_QiTaMian throws InvalidCastException before
            // anything on o is set.
            I_QiTaMian model = (I_QiTaMian)i.Model;
            // qzMianJi is the model's whole area as measured relative to i.Reference; it is
            // computed once and used by both branches.
            decimal qzMianJi = Caculator.CalculateModelArea(model, i.Reference);
            // The model's unit is copied to the result as is, untrimmed, even when it is not the
            // area unit.
            o.QuantityUnit = model.Unit;
            // Lowercased and trimmed before comparing, so " ㎡ " matches, while any other spelling
            // such as "m2" goes to the else branch; Unit must be non-null because ToLower is
            // called on it directly.
            if (model.Unit.ToLower().Trim() == "㎡")
            {
                o.AlreadyDeducted = 0;
                o.PreDeduction = 0;
                o.EndDeduction = 0;
                // Chained assignment: model.Quantity receives the area first and Final takes the
                // same value, so an area of 12.5 leaves both at 12.5.
                o.Final = model.Quantity = qzMianJi;
            }
            else
            {
                // For a non-area unit the model's stored quantity is cleared, yet Final below
                // still carries the measured area: unit "m" with area 12.5 gives model.Quantity 0
                // and Final 12.5, labelled "m".
                model.Quantity = 0M;
                o.AlreadyDeducted = 0;
                o.PreDeduction = 0;
                o.EndDeduction = 0;
                o.Final = qzMianJi;
            }
        }
    }
    /// <summary>
    /// Empty body: all behaviour comes from BaseDeductionCalculator, not from
    /// BaseZhuangShiDeductionCalculator like the calculator above.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.OtherCover, "KNOBKYBV")]
    public class QiTaMianKnobkybvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    /// <summary>
    /// Same area-only calculation as the "KNOBACTCC" calculator, exported under "MWOBKQDVE".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.OtherCover, "MWOBKQDVE")]
    public class QiTaMianMwobkqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            I_QiTaMian model = (I_QiTaMian)i.Model;
            decimal qzMianJi = Caculator.CalculateModelArea(model, i.Reference);
            o.QuantityUnit = model.Unit;
            if (model.Unit.ToLower().Trim() == "㎡")
            {
                o.AlreadyDeducted = 0;
                o.PreDeduction = 0;
                o.EndDeduction = 0;
                o.Final = model.Quantity = qzMianJi;
            }
            else
            {
                model.Quantity = 0M;
                o.AlreadyDeducted = 0;
                o.PreDeduction = 0;
                o.EndDeduction = 0;
                o.Final = qzMianJi;
            }
        }
    }
    /// <summary>
    /// Another copy of the area-only calculation, registered for "MWOBKDVE".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.OtherCover, "MWOBKDVE")]
    public class QiTaMianMwobkdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            I_QiTaMian model = (I_QiTaMian)i.Model;
            decimal qzMianJi = Caculator.CalculateModelArea(model, i.Reference);
            o.QuantityUnit = model.Unit;
            if (model.Unit.ToLower().Trim() == "㎡")
            {
                o.AlreadyDeducted = 0;
                o.PreDeduction = 0;
                o.EndDeduction = 0;
                o.Final = model.Quantity = qzMianJi;
            }
            else
            {
                model.Quantity = 0M;
                o.AlreadyDeducted = 0;
                o.PreDeduction = 0;
                o.EndDeduction = 0;
                o.Final = qzMianJi;
            }
        }
    }
    /// <summary>
    /// Area-only calculation again, registered for "MWOBKMCVE"; a change to the unit rule has to be
    /// repeated in every one of these copies.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.OtherCover, "MWOBKMCVE")]
    public class QiTaMianMwobkmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            I_QiTaMian model = (I_QiTaMian)i.Model;
            decimal qzMianJi = Caculator.CalculateModelArea(model, i.Reference);
            o.QuantityUnit = model.Unit;
            if (model.Unit.ToLower().Trim() == "㎡")
            {
                o.AlreadyDeducted = 0;
                o.PreDeduction = 0;
                o.EndDeduction = 0;
                o.Final = model.Quantity = qzMianJi;
            }
            else
            {
                model.Quantity = 0M;
                o.AlreadyDeducted = 0;
                o.PreDeduction = 0;
                o.EndDeduction = 0;
                o.Final = qzMianJi;
            }
        }
    }
    /// <summary>
    /// Area-only calculation for "MWOBKCVE".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.OtherCover, "MWOBKCVE")]
    public class QiTaMianMwobkcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            I_QiTaMian model = (I_QiTaMian)i.Model;
            decimal qzMianJi = Caculator.CalculateModelArea(model, i.Reference);
            o.QuantityUnit = model.Unit;
            if (model.Unit.ToLower().Trim() == "㎡")
            {
                o.AlreadyDeducted = 0;
                o.PreDeduction = 0;
                o.EndDeduction = 0;
                o.Final = model.Quantity = qzMianJi;
            }
            else
            {
                model.Quantity = 0M;
                o.AlreadyDeducted = 0;
                o.PreDeduction = 0;
                o.EndDeduction = 0;
                o.Final = qzMianJi;
            }
        }
    }
    /// <summary>
    /// Area-only calculation for "MWOBKTCV".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.OtherCover, "MWOBKTCV")]
    public class QiTaMianMwobktcvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            I_QiTaMian model = (I_QiTaMian)i.Model;
            decimal qzMianJi = Caculator.CalculateModelArea(model, i.Reference);
            o.QuantityUnit = model.Unit;
            if (model.Unit.ToLower().Trim() == "㎡")
            {
                o.AlreadyDeducted = 0;
                o.PreDeduction = 0;
                o.EndDeduction = 0;
                o.Final = model.Quantity = qzMianJi;
            }
            else
            {
                model.Quantity = 0M;
                o.AlreadyDeducted = 0;
                o.PreDeduction = 0;
                o.EndDeduction = 0;
                o.Final = qzMianJi;
            }
        }
    }
    /// <summary>
    /// Area-only calculation for "MWOBKJCBS", which also replaces how components to deduct are
    /// gathered.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.OtherCover, "MWOBKJCBS")]
    public class QiTaMianMwobkjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            I_QiTaMian model = (I_QiTaMian)i.Model;
            decimal qzMianJi = Caculator.CalculateModelArea(model, i.Reference);
            o.QuantityUnit = model.Unit;
            if (model.Unit.ToLower().Trim() == "㎡")
            {
                o.AlreadyDeducted = 0;
                o.PreDeduction = 0;
                o.EndDeduction = 0;
                o.Final = model.Quantity = qzMianJi;
            }
            else
            {
                // As in the sibling classes, a non-"㎡" unit zeroes the model quantity but not
                // Final.
                model.Quantity = 0M;
                o.AlreadyDeducted = 0;
                o.PreDeduction = 0;
                o.EndDeduction = 0;
                o.Final = qzMianJi;
            }
        }

        /// <summary>
        /// Replaces the base lookup of components to deduct with a null result; DedcutCompoent
        /// above never uses such components anyway, since it sets every deduction to zero.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return null;
        }
    }
    /// <summary>
    /// Extends the decoration base but adds nothing, so "MWOBKTLV" runs the inherited
    /// DedcutCompoent rather than the area-only override used by its neighbours.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.OtherCover, "MWOBKTLV")]
    public class QiTaMianMwobktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
    /// <summary>
    /// Extends the plain BaseDeductionCalculator with no overrides; the two classes that follow use
    /// the same pattern under different codes.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.OtherCover, "MWOBKBV")]
    public class QiTaMianMwobkbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.OtherCover, "MWOBKLTV")]
    public class QiTaMianMwobkltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.OtherCover, "MWOBKXBV")]
    public class QiTaMianMwobkxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    /// <summary>
    /// Area-only calculation for "MWOBKTQV".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.OtherCover, "MWOBKTQV")]
    public class QiTaMianMwobktqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            I_QiTaMian model = (I_QiTaMian)i.Model;
            decimal qzMianJi = Caculator.CalculateModelArea(model, i.Reference);
            o.QuantityUnit = model.Unit;
            if (model.Unit.ToLower().Trim() == "㎡")
            {
                o.AlreadyDeducted = 0;
                o.PreDeduction = 0;
                o.EndDeduction = 0;
                // Writes the area into the model only when the unit is "㎡", so the model's
                // Quantity and Final agree in this branch.
                o.Final = model.Quantity = qzMianJi;
            }
            else
            {
                model.Quantity = 0M;
                o.AlreadyDeducted = 0;
                o.PreDeduction = 0;
                o.EndDeduction = 0;
                o.Final = qzMianJi;
            }
        }
    }
    /// <summary>
    /// Area-only calculation for "MWOBACQDC", the last of the overriding classes.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.OtherCover, "MWOBACQDC")]
    public class QiTaMianMwobacqdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Like every override here, it assumes the model is an I_QiTaMian; no type check comes
            // before the cast.
            I_QiTaMian model = (I_QiTaMian)i.Model;
            decimal qzMianJi = Caculator.CalculateModelArea(model, i.Reference);
            o.QuantityUnit = model.Unit;
            if (model.Unit.ToLower().Trim() == "㎡")
            {
                o.AlreadyDeducted = 0;
                o.PreDeduction = 0;
                o.EndDeduction = 0;
                o.Final = model.Quantity = qzMianJi;
            }
            else
            {
                // The model quantity is cleared before Final is set, but the two are independent,
                // so swapping these lines would not change the result.
                model.Quantity = 0M;
                o.AlreadyDeducted = 0;
                o.PreDeduction = 0;
                o.EndDeduction = 0;
                o.Final = qzMianJi;
            }
        }
    }
}
