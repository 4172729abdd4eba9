/*
 * Declares a set of deduction calculators for Ban components, each exported as
 * IDeductionCalculator under its own string key and, under the NonShared policy, created as a
 * fresh instance for every import. None of them computes anything itself. Each one either inherits
 * its base class unchanged, overrides DedcutCompoent with an empty body, or overrides
 * GetDeductComponents to return null. The two bases, BaseDeductionCalculator and
 * BaseBanDeductionCalculator, decide what the unchanged members do.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    //板扣减计算公式
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof (IDeductionCalculator), ComponentType.Ban, "VKBDV")]
    public class XuanTiaoBanDeductorVkbdv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// This empty override replaces the base step, so a call reads nothing from i and leaves o
        /// exactly as the caller passed it in.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }


    //扣除计算公式
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "VKZV")]
    public class XuanTiaoBanDeductorVkzv : BaseDeductionCalculator, IDeductionCalculator
    {

        /// <summary>
        /// This replaces the base selection of components to deduct for this key, whatever that
        /// base would have chosen.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Returns null rather than an empty list, so a caller that enumerates the result must
            // test for null first or it will throw.
            return null;
        }
    }

    //板扣减计算公式
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "VAHQVH")]
    public class XuanTiaoBanDeductorVahqvh : BaseBanDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// This is the same no-op deduction, but on BaseBanDeductionCalculator, so every member not
        /// overridden here comes from that base instead.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }

    //板扣减计算公式
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "VAHLVH")]
    public class XuanTiaoBanDeductorVahlvh : BaseBanDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }

    //板扣减计算公式
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "VAHZVH")]
    public class XuanTiaoBanDeductorVahzvh : BaseBanDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// This is a no-op step, like the other empty overrides, so o is unchanged after the call.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }

    //板扣减计算公式
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "VAHQLVH")]
    public class XuanTiaoBanDeductorVahqlvh : BaseBanDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
    //板扣减计算公式
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "VAHAZVH")]
    public class XuanTiaoBanDeductorVahazvh : BaseBanDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// This is the last of the empty DedcutCompoent overrides; the following classes with empty
        /// bodies keep the full base behavior.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }



    //板扣减计算公式
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "VKYTVE")]
    public class XuanTiaoBanDeductorVkytve : BaseDeductionCalculator, IDeductionCalculator
    {
        
    }
    
    //扣除计算公式
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "VKSXV")]
    public class XuanTiaoBanDeductorVksxv : BaseDeductionCalculator, IDeductionCalculator
    {
        
    }
    
    //扣除计算公式
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "VKLV")]
    public class XuanTiaoBanDeductorVklv : BaseDeductionCalculator, IDeductionCalculator
    {
        
    }

    //扣除计算公式
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "VKTZTV")]
    public class XuanTiaoBanDeductorVktztv : BaseDeductionCalculator, IDeductionCalculator
    {
        
    }
    
    //扣除计算公式
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "VKTYDV")]
    public class XuanTiaoBanDeductorVktydv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// This overrides component selection for this key in the same way as the earlier
        /// GetDeductComponents override.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Callers get null here too, so the same null check applies before iterating.
            return null;
        }
    }

    //扣除计算公式
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "VKTYXV")]
    public class XuanTiaoBanDeductorVktyxv : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Returns null for this key as well; nothing from i is used.
            return null;
        }
    }


}
