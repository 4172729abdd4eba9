/*
 * Registers a QiTaMian calculator under one code that declares no members, so every behaviour it
 * has is inherited from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The type and code pair is the lookup key, and NonShared means a fresh instance is made per
    /// import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KNOFKYBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofkybvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
