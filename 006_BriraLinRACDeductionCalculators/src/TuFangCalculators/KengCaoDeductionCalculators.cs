//===========扣减规则===========//
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyCalculate;
namespace BriraLin.RAC.DeductionCalculators.TuFangCalculators
{
    #region 土方量横向扣减项
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KengCao, "HKZJV")]
    public class KengCaoHkzjvCalculator : BaseKengCaoDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ///独立属性
            double cwkzjhj = QXProperty.Instance().get_CWKZJHJ(this.Compoent).Value;
            // The three reads differ only in which getter is called on QXProperty.Instance();
            // adding or removing one means adding or removing the matching DeductionDicVal call
            // below, with a key spelled like the new getter.
            double gthkzjhj = QXProperty.Instance().get_GTHKZJHJ(this.Compoent).Value;
            double ljgthkzjhj = QXProperty.Instance().get_LJGTHKZJHJ(this.Compoent).Value;
            //扣减逻辑
            this.DeductionDicVal("CWKZJHJ", cwkzjhj, o);
            // Traced: if the component yields 2.5, 0 and 1.2, DeductionDicVal receives ("CWKZJHJ",
            // 2.5, o), then ("GTHKZJHJ", 0, o), then ("LJGTHKZJHJ", 1.2, o), in that order, all
            // writing through the same o.
            this.DeductionDicVal("GTHKZJHJ", gthkzjhj, o);
            this.DeductionDicVal("LJGTHKZJHJ", ljgthkzjhj, o);
        }
    }
    #endregion

    #region 土方量纵向扣减项
    /// <summary>
    /// The export code "HKJZV" is what sets this class apart; its method body is identical to the
    /// "HKZJV" calculator, so the two produce the same deductions for the same component.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KengCao, "HKJZV")]
    public class KengCaoHkjzvCalculator : BaseKengCaoDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Same three reads and three deductions as the other overrides in this file; a change
        /// meant for every export code has to be repeated in each class.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ///独立属性
            double cwkzjhj = QXProperty.Instance().get_CWKZJHJ(this.Compoent).Value;
            // The other two values are fetched here, each with its own call to
            // QXProperty.Instance().
            double gthkzjhj = QXProperty.Instance().get_GTHKZJHJ(this.Compoent).Value;
            double ljgthkzjhj = QXProperty.Instance().get_LJGTHKZJHJ(this.Compoent).Value;
            //扣减逻辑
            this.DeductionDicVal("CWKZJHJ", cwkzjhj, o);
            // The key literal must match the getter read above; the compiler does not check the
            // pairing, so it has to be kept in step by hand.
            this.DeductionDicVal("GTHKZJHJ", gthkzjhj, o);
            this.DeductionDicVal("LJGTHKZJHJ", ljgthkzjhj, o);
        }
    }
    #endregion

    #region 土方量冷缩扣减项
    /// <summary>
    /// Registered under the code "HKLV" for KengCao components, with a new instance per import like
    /// the rest.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KengCao, "HKLV")]
    public class KengCaoHklvCalculator : BaseKengCaoDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The values and keys here are the same ones the horizontal and vertical calculators use.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ///独立属性
            double cwkzjhj = QXProperty.Instance().get_CWKZJHJ(this.Compoent).Value;
            // The values are read straight from .Value with no local check before they are used.
            double gthkzjhj = QXProperty.Instance().get_GTHKZJHJ(this.Compoent).Value;
            double ljgthkzjhj = QXProperty.Instance().get_LJGTHKZJHJ(this.Compoent).Value;
            //扣减逻辑
            this.DeductionDicVal("CWKZJHJ", cwkzjhj, o);
            // The middle of the three deductions; the order of the three calls is the same in
            // every override here.
            this.DeductionDicVal("GTHKZJHJ", gthkzjhj, o);
            this.DeductionDicVal("LJGTHKZJHJ", ljgthkzjhj, o);
        }
    }
    #endregion

    #region 砍切坑扣减项（靠挖方侧）
    /// <summary>
    /// Exported as "KCKKDJE"; unlike the two empty cut-slope classes further down, this one derives
    /// from BaseKengCaoDeductionCalculator and overrides DedcutCompoent.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KengCao, "KCKKDJE")]
    public class KengCaoKckkdjeCalculator : BaseKengCaoDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The body matches the other overrides; nothing in it depends on the export code.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ////独立属性
            double cwkzjhj = QXProperty.Instance().get_CWKZJHJ(this.Compoent).Value;
            // Read from the same singleton for the component on which this instance works.
            double gthkzjhj = QXProperty.Instance().get_GTHKZJHJ(this.Compoent).Value;
            double ljgthkzjhj = QXProperty.Instance().get_LJGTHKZJHJ(this.Compoent).Value;
            //扣减逻辑
            this.DeductionDicVal("CWKZJHJ", cwkzjhj, o);
            // Each call passes o through unchanged, so all three deductions go to one result
            // object.
            this.DeductionDicVal("GTHKZJHJ", gthkzjhj, o);
            this.DeductionDicVal("LJGTHKZJHJ", ljgthkzjhj, o);
        }
    }
    #endregion

    #region 砍切坑扣减项（靠填方侧）
    /// <summary>
    /// Registered under "KCKKTJE"; otherwise the same as the "KCKKDJE" calculator above.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KengCao, "KCKKTJE")]
    public class KengCaoKckktjeCalculator : BaseKengCaoDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Performs the same fetch-then-deduct sequence as every other override in this file.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ///独立属性
            double cwkzjhj = QXProperty.Instance().get_CWKZJHJ(this.Compoent).Value;
            // Property values for the second and third keys.
            double gthkzjhj = QXProperty.Instance().get_GTHKZJHJ(this.Compoent).Value;
            double ljgthkzjhj = QXProperty.Instance().get_LJGTHKZJHJ(this.Compoent).Value;
            //扣减逻辑
            this.DeductionDicVal("CWKZJHJ", cwkzjhj, o);
            // Same key literals as every other override.
            this.DeductionDicVal("GTHKZJHJ", gthkzjhj, o);
            this.DeductionDicVal("LJGTHKZJHJ", ljgthkzjhj, o);
        }
    }
    #endregion

    #region 砍切坑扣减项（靠宽松侧）
    /// <summary>
    /// Exported as "KCKKKJE"; its behavior matches the other cut-pit calculators.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KengCao, "KCKKKJE")]
    public class KengCaoKckkkjeCalculator : BaseKengCaoDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Three property values are deducted under three fixed keys, in the same order as
        /// elsewhere.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ///独立属性
            double cwkzjhj = QXProperty.Instance().get_CWKZJHJ(this.Compoent).Value;
            // Fetched before any deduction call is made.
            double gthkzjhj = QXProperty.Instance().get_GTHKZJHJ(this.Compoent).Value;
            double ljgthkzjhj = QXProperty.Instance().get_LJGTHKZJHJ(this.Compoent).Value;
            //扣减逻辑
            this.DeductionDicVal("CWKZJHJ", cwkzjhj, o);
            // The key strings follow the getter names.
            this.DeductionDicVal("GTHKZJHJ", gthkzjhj, o);
            this.DeductionDicVal("LJGTHKZJHJ", ljgthkzjhj, o);
        }
    }
    #endregion
    #region 砍切坑扣减项（靠非开挖侧）
    /// <summary>
    /// Exported as "KCKKFBE", the last of the cut-pit calculators that override the base method.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KengCao, "KCKKFBE")]
    public class KengCaoKckkfbeCalculator : BaseKengCaoDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Same body as the other overrides.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ////独立属性
            double cwkzjhj = QXProperty.Instance().get_CWKZJHJ(this.Compoent).Value;
            // Same getters on the same component.
            double gthkzjhj = QXProperty.Instance().get_GTHKZJHJ(this.Compoent).Value;
            double ljgthkzjhj = QXProperty.Instance().get_LJGTHKZJHJ(this.Compoent).Value;
            //扣减逻辑
            this.DeductionDicVal("CWKZJHJ", cwkzjhj, o);
            // Same pair of key and value as in each sibling class.
            this.DeductionDicVal("GTHKZJHJ", gthkzjhj, o);
            this.DeductionDicVal("LJGTHKZJHJ", ljgthkzjhj, o);
        }
    }
    #endregion
    #region 土方量竖向扣减项（砍坡）
    /// <summary>
    /// Declares no members and derives from BaseDeductionCalculator, not
    /// BaseKengCaoDeductionCalculator, so every part of what it does under "KCKZTV" comes from that
    /// base class.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KengCao, "KCKZTV")]
    public class KengCaoKckztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region 土方量纵向扣减项（砍坡）
    /// <summary>
    /// Also empty and based on BaseDeductionCalculator; registered under "KCKZJV" with behavior
    /// taken only from the base class.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KengCao, "KCKZJV")]
    public class KengCaoKckzjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 土方量横向扣减项（靠填方侧）
    /// <summary>
    /// Exported as "KBKKDJE"; this starts the second group of overriding calculators, whose bodies
    /// match the first group.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KengCao, "KBKKDJE")]
    public class KengCaoKbkkdjeCalculator : BaseKengCaoDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Reads the component's three values and deducts each under its matching key.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //独立属性
            double cwkzjhj = QXProperty.Instance().get_CWKZJHJ(this.Compoent).Value;
            // Same getters as in the first group.
            double gthkzjhj = QXProperty.Instance().get_GTHKZJHJ(this.Compoent).Value;
            double ljgthkzjhj = QXProperty.Instance().get_LJGTHKZJHJ(this.Compoent).Value;
            //扣减逻辑
            this.DeductionDicVal("CWKZJHJ", cwkzjhj, o);
            // The keys match the getters above.
            this.DeductionDicVal("GTHKZJHJ", gthkzjhj, o);
            this.DeductionDicVal("LJGTHKZJHJ", ljgthkzjhj, o);
        }
    }
    #endregion

    #region 土方量横向扣减项（靠宽松侧）
    /// <summary>
    /// Registered under "KBKKTJE"; the different wording of its first comment does not change what
    /// it does, since the code matches its siblings.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KengCao, "KBKKTJE")]
    public class KengCaoKbkktjeCalculator : BaseKengCaoDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Same fetch-then-deduct sequence.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //确定坑属性
            double cwkzjhj = QXProperty.Instance().get_CWKZJHJ(this.Compoent).Value;
            // Same property getters on this.Compoent.
            double gthkzjhj = QXProperty.Instance().get_GTHKZJHJ(this.Compoent).Value;
            double ljgthkzjhj = QXProperty.Instance().get_LJGTHKZJHJ(this.Compoent).Value;
            //扣减逻辑
            this.DeductionDicVal("CWKZJHJ", cwkzjhj, o);
            // The keys are spelled like their getters.
            this.DeductionDicVal("GTHKZJHJ", gthkzjhj, o);
            this.DeductionDicVal("LJGTHKZJHJ", ljgthkzjhj, o);
        }
    }
    #endregion

    #region 土方量横向扣减项（靠开挖侧）
    /// <summary>
    /// Exported as "KBKKKJE", with its own instance per import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KengCao, "KBKKKJE")]
    public class KengCaoKbkkkjeCalculator : BaseKengCaoDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The body matches the other overrides.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //独立属性
            double cwkzjhj = QXProperty.Instance().get_CWKZJHJ(this.Compoent).Value;
            // Values for the second and third keys.
            double gthkzjhj = QXProperty.Instance().get_GTHKZJHJ(this.Compoent).Value;
            double ljgthkzjhj = QXProperty.Instance().get_LJGTHKZJHJ(this.Compoent).Value;
            //扣减逻辑
            this.DeductionDicVal("CWKZJHJ", cwkzjhj, o);
            // Same deduction order as elsewhere.
            this.DeductionDicVal("GTHKZJHJ", gthkzjhj, o);
            this.DeductionDicVal("LJGTHKZJHJ", ljgthkzjhj, o);
        }
    }
    #endregion

    #region 土方量横向扣减项（靠非开挖侧）
    /// <summary>
    /// Exported as "KBKKFBE"; the last overriding calculator in the file.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KengCao, "KBKKFBE")]
    public class KengCaoKbkkfbeCalculator : BaseKengCaoDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Same three reads and three deductions.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //独立属性
            double cwkzjhj = QXProperty.Instance().get_CWKZJHJ(this.Compoent).Value;
            // Fetched from the singleton for this component.
            double gthkzjhj = QXProperty.Instance().get_GTHKZJHJ(this.Compoent).Value;
            double ljgthkzjhj = QXProperty.Instance().get_LJGTHKZJHJ(this.Compoent).Value;
            //扣减逻辑
            this.DeductionDicVal("CWKZJHJ", cwkzjhj, o);
            // Each key must still match the getter whose value it carries.
            this.DeductionDicVal("GTHKZJHJ", gthkzjhj, o);
            this.DeductionDicVal("LJGTHKZJHJ", ljgthkzjhj, o);
        }
    }
    #endregion

    #region 土方量竖向扣减项（靠宽松侧）
    /// <summary>
    /// Empty, like the cut-slope pair; under "KBKZTV" all its behavior comes from
    /// BaseDeductionCalculator.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KengCao, "KBKZTV")]
    public class KengCaoKbkztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion

    #region 土方量纵向扣减项（靠宽松侧）
    /// <summary>
    /// Empty class for "KBKZJV"; adding an override here would need a base class that provides
    /// DedcutCompoent's helpers, such as DeductionDicVal.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KengCao, "KBKZJV")]
    public class KengCaoKbkzjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
}
