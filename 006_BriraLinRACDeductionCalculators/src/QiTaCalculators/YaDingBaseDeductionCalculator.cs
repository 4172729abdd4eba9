/*
 * Declares an empty intermediate class for deduction calculators; it adds nothing to
 * BaseDeductionCalculator and so behaves exactly like it.
 */
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Geometry.Core.ZhuGeometries;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RAC.Geometry.Core;
    /// <summary>
    /// Has no export attribute of its own; YaDingSkgzvCalculator derives from it and carries the
    /// export.
    /// </summary>
    public class YaDingBaseDeductionCalculator : BaseDeductionCalculator
    {
    }
}
