/*
 * Registers a set of deduction calculators with MEF, each exported as IDeductionCalculator under
 * ComponentType.KongGe and its own string key, so a lookup by that key yields the matching class.
 * Most classes add no code and run entirely on their base class, BaseDeductionCalculator or
 * BaseZhuangShiDeductionCalculator. Four override GetDeductComponents to pass the options to a
 * DuplicaDeductons static method and return its list, and one overrides DedcutCompoent only to
 * call the base.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Framework;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared makes MEF build a fresh instance for each import instead of reusing one, and the
    /// ComponentExport key is what tells this class apart from its siblings during lookup.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KongGe, "KMKTQV")]
    public class DiMianKmktqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The list is whatever DuplicaDeductons returns for the same options, with no filtering
        /// here; all other steps keep the BaseDeductionCalculator behavior.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return DuplicaDeductons.RemoveKmktqvDuplicatedData(i);
        }
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KongGe, "KMKQV")]
    public class DiMianKmkqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Same delegation as above, but the inherited steps come from
        /// BaseZhuangShiDeductionCalculator.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return DuplicaDeductons.RemoveKmkqvDuplicatedData(i);
        }
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KongGe, "KMKTCQV")]
    public class DiMianKmktcqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return DuplicaDeductons.RemoveKmktcqvDuplicatedData(i);
        }
    }

    /// <summary>
    /// The export key and the DuplicaDeductons method spell the letters as KMKBJQV while the class
    /// name has them as Kmkjbqv, so lookups must use the key string, not a name built from the
    /// class.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KongGe, "KMKBJQV")]
    public class DiMianKmkjbqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return DuplicaDeductons.RemoveKmkbjqvDuplicatedData(i);
        }
    }
    /// <summary>
    /// With an empty body, every member, including how deduct components are chosen, comes from
    /// BaseDeductionCalculator; the attribute alone makes the class reachable under its key.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KongGe, "KMKKJVN")]
    public class DiMianKmkkjvnCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KongGe, "KMKDJV")]
    public class DiMianKmkdjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KongGe, "KMAKJSI")]
    public class DiMianKmakjsiCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KongGe, "KMBDJSu")]
    public class DiMianKmbdjsuCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Passes both arguments unchanged to the inherited implementation, so deduction for this
        /// key runs exactly as in BaseZhuangShiDeductionCalculator.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            base.DedcutCompoent(i, o);
        }
    }
    /// <summary>
    /// This and each class after it differ only in export key; a change for one key belongs in an
    /// override here, since editing the shared base alters every class deriving from it.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KongGe, "VmKDJV")]
    public class DiMianVmkdjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KongGe, "VmKKJVA")]
    public class DiMianVmkkjvaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KongGe, "VmKTJV")]
    public class DiMianVmktjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KongGe, "VmKFBV")]
    public class DiMianVmkfbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KongGe, "VmKZV")]
    public class DiMianVmkzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KongGe, "VeKDJV")]
    public class DiMianVekdjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KongGe, "VeKKJVA")]
    public class DiMianVekkjvaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KongGe, "VeKTJV")]
    public class DiMianVektjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
