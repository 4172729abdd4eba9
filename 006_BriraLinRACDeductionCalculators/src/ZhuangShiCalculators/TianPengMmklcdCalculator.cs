/*
 * Registers with MEF, under key MMKLCD for ComponentType.RF, a calculator that adds nothing to
 * BaseDeductionCalculator, so every deduction step uses the base class behaviour. NonShared gives
 * each import its own instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RF, "MMKLCD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TianPengMmklcdCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
