/*
 * Registers the "SGAGK5" IDeductionCalculator for ComponentType.砼柱. All of its work is inherited
 * unchanged from BaseQiangCalculator.
 */
namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RAC.DeductionCalculators;
    using BriraLin.RAC.Geometry;


    /// <summary>
    /// NonShared gives each MEF import its own instance, so objects are not reused between callers.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.砼柱, "SGAGK5"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangSgagk5Calculator : BaseQiangCalculator, IDeductionCalculator
    {
    }
}
