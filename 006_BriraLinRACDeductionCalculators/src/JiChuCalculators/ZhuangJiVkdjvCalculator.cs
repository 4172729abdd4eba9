/*
 * Declares six deduction calculators exported for ComponentType.kZhuangJi. Each has an empty body,
 * so all of their behaviour is inherited from BaseDeductionCalculator. They differ only in the key
 * string passed to the export attribute. Each is marked NonShared, so the MEF container creates a
 * new instance for every import instead of reusing a shared one. A changed key would alter how the
 * calculator is tagged, while its behaviour would stay the same.
 */
namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RAC.DeductionCalculators;

    /// <summary>
    /// Exported for kZhuangJi under key "VKDJV", with no overrides.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), global::BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.kZhuangJi, "VKDJV")]
    public class ZhuangJiVkdjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// Same base behaviour as the others, tagged with key "VKTJV".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), global::BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.kZhuangJi, "VKTJV")]
    public class ZhuangJiVktjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// Uses key "VKKJVA" under kZhuangJi, with no members added.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), global::BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.kZhuangJi, "VKKJVA")]
    public class ZhuangJiVkkjvaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// Tagged "ZKDJV". The attribute order here does not affect export.
    /// </summary>
    [global::BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.kZhuangJi, "ZKDJV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuangJiZkdjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// Exported under kZhuangJi with key "ZKTJV", fully inherited.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), global::BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.kZhuangJi, "ZKTJV")]
    public class ZhuangJiZktjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// Last of the six, keyed "ZKKJVA", with an empty body.
    /// </summary>
    [global::BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.kZhuangJi, "ZKKJVA"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuangJiZkkjvaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
