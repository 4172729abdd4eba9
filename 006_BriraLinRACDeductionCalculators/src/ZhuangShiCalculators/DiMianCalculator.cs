/*
 * Registers deduction calculators for the ZhuangShi_DiMian component type. Every class is exported
 * as IDeductionCalculator and told apart from the others by the string key in its ComponentExport
 * attribute. Some classes declare no members and run whatever their base class does. Others
 * override DedcutCompoent with an empty body, so for those keys that call does no work on the
 * result object. The NonShared creation policy has the composition container build a fresh
 * instance for each request rather than reuse one.
 */
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// This class declares no members, so all behaviour for the VHKKJVA key comes from
    /// BaseDeductionCalculator. The same holds for every other class here with an empty body.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi_DiMian, "VHKKJVA")]
    public class DiMianVhkkjvaCalculator : BaseDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi_DiMian, "VHKTJV")]
    public class DiMianVhktjvCalculator : BaseDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi_DiMian, "VHKFBV")]
    public class DiMianVhkfbvCalculator : BaseDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi_DiMian, "VHKZV")]
    public class DiMianVhkzvCalculator : BaseDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi_DiMian, "VHKDJV")]
    public class DiMianVhkdjvCalculator : BaseDeductionCalculator
    {

    }

    /// <summary>
    /// From here on, each class replaces DedcutCompoent, while the export attributes still follow
    /// the same pattern.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi_DiMian, "JKQDV")]
    public class DiMianJkqdvCalculator : BaseDeductionCalculator
    {
        /// <summary>
        /// This override is empty and calls no base implementation, so neither i nor o is read or
        /// changed here. Whatever the base class would do in this method is skipped for the JKQDV
        /// key.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi_DiMian, "JKMCV")]
    public class DiMianJkmcvCalculator : BaseDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi_DiMian, "JKCV")]
    public class DiMianJkcvCalculator : BaseDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi_DiMian, "JKDV")]
    public class DiMianJkdvCalculator : BaseDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }

    /// <summary>
    /// This class and the next three derive from BaseZhuangShiDeductionCalculator instead, so they
    /// inherit that class's members.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi_DiMian, "JAZJ")]
    public class DiMianJazjCalculator : BaseZhuangShiDeductionCalculator
    {
        /// <summary>
        /// DedcutCompoent is again empty, which hides any DedcutCompoent logic the ZhuangShi base
        /// supplies, while its other members still apply.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {

        }
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi_DiMian, "JAQJ")]
    public class DiMianJaqjCalculator : BaseZhuangShiDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi_DiMian, "JALBJ")]
    public class DiMianJalbjCalculator : BaseZhuangShiDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi_DiMian, "JALJ")]
    public class DiMianJaljCalculator : BaseZhuangShiDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }

    /// <summary>
    /// This class is back on BaseDeductionCalculator with no overrides. The JAZTJ key therefore
    /// gets the inherited DedcutCompoent unchanged, unlike the neighbouring JA keys.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi_DiMian, "JAZTJ")]
    public class DiMianJaztjCalculator : BaseDeductionCalculator
    {
    }
}
