/*
 * Registers a column deduction calculator under key VAYYXV. Its deduction set is the non-deleted
 * architectural walls of type 建筑墙体_异型, and the deduction itself is delegated to
 * CubeByThickness_L_R_T_B.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.柱, "VAYYXV")]
    public class ZhuVAYYXVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // OfType drops every instance that is not a ModelRvtArchnitecturWallInstance before
            // the filter runs, so a 建筑墙体_异型 stored as another class is never selected.
            var rvtInstants = from a in i.RevitOutModelInstances.OfType<ModelRvtArchnitecturWallInstance>()
                              where a.IsDeleted == false && a.ComponentType == ComponentType.建筑墙体_异型
                              select a;
            return rvtInstants.Cast<ModelInstance>().ToList();
        }
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Works on i.DeductionModelInstances rather than calling GetDeductComponents itself.
            CubeByThickness_L_R_T_B(i.DeductionModelInstances,  o);
        }
    }
}
