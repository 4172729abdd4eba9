/*
 * Registers seventeen calculator classes for the WDZJ component type. Each has an empty body, so
 * all deduction behavior comes from BaseDeductionCalculator, and only the string key in its export
 * attribute tells one class from another. Each class is exported as IDeductionCalculator. Its
 * NonShared creation policy makes the MEF container build a fresh instance for every import
 * instead of reusing one. The four Mb-named classes reuse keys already taken above: SKQV, SKZV,
 * SKLBV and SKGZV.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    #region VKGZV
    /// <summary>
    /// The empty body means the VKGZV key runs only inherited code, so any change to
    /// BaseDeductionCalculator changes this key's results as well.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WDZJ, "VKGZV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieVkgzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region VKLBV
    /// <summary>
    /// Only the key string separates this export from its neighbours; renaming the class does not
    /// change the key it is registered under.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WDZJ, "VKLBV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieVklbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region VKZV
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WDZJ, "VKZV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieVkzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region VKQV
    /// <summary>
    /// Last of the VK-prefixed keys; every export in this file passes the same ComponentType.WDZJ
    /// argument, so the key is the only varying registration value.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WDZJ, "VKQV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieVkqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region SKAZV
    /// <summary>
    /// First of the SK-prefixed keys, following the same empty-subclass pattern as the VK group
    /// above.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WDZJ, "SKAZV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieSkazvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region SKKJV
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WDZJ, "SKKJV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieSkkjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region SKTJV
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WDZJ, "SKTJV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieSktjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region SKDJV
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WDZJ, "SKDJV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieSkdjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region SKFBV
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WDZJ, "SKFBV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieSkfbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region SKGZV
    /// <summary>
    /// SKGZV is also exported by TaiJieMbskgzvCalculator, so two parts carry this key.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WDZJ, "SKGZV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieSkgzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region SKLBV
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WDZJ, "SKLBV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieSklbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region SKZV
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WDZJ, "SKZV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieSkzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region SKQV
    /// <summary>
    /// SKQV is also exported by TaiJieMbskqvCalculator, so two NonShared parts carry this key.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WDZJ, "SKQV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieSkqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region SKQV
    /// <summary>
    /// Shares the SKQV key with TaiJieSkqvCalculator; both bodies are empty, so either export runs
    /// the same inherited logic.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WDZJ, "SKQV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieMbskqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region SKZV
    /// <summary>
    /// Shares the SKZV key with TaiJieSkzvCalculator, with identical inherited behavior.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WDZJ, "SKZV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieMbskzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region SKLBV
    /// <summary>
    /// Shares the SKLBV key with TaiJieSklbvCalculator, with identical inherited behavior.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WDZJ, "SKLBV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieMbsklbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
    #region SKGZV
    /// <summary>
    /// Shares the SKGZV key with TaiJieSkgzvCalculator; like every class here, it adds no members
    /// of its own.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WDZJ, "SKGZV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieMbskgzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
}
