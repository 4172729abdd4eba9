/*
 * Registers an empty deduction calculator for component type 门 under key "SGAGK1", so all of its
 * behaviour comes from BaseZhuDeductionCalculator.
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
    /// NonShared makes MEF build a fresh instance for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.门, "SGAGK1")]
    public class ZhuMaoSgagk1Calculator : BaseZhuDeductionCalculator, IDeductionCalculator
    {
    }
}
