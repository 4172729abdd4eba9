/*
 * Registers an IDeductionCalculator for ZSQM and OMKLCD with a new instance per request; it
 * declares no members, so all of its behaviour is inherited unchanged from
 * BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Geometry;
using BriraLin.Framework;
using BriraLin.RAC.DataCore.Const;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZSQM, PropertyCode.OMKLCD)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TianPengOmklcdCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
