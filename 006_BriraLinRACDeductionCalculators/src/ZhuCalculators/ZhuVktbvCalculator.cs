/*
 * Exports a memberless 竖井建筑墙 calculator for key "VKTBV" whose behaviour comes wholly from
 * BaseZhuDeductionCalculator rather than BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// NonShared gives each MEF import a separate instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.竖井建筑墙, "VKTBV")]
    public class ZhuVktbvCalculator : BaseZhuDeductionCalculator, IDeductionCalculator
    {
      
    }
}
