/*
 * Supplies the deduction calculator exported for ComponentType.PaoCao under key "CKLV"; its empty
 * body leaves all behavior to BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// Although the class is named YaoXian, it is exported under ComponentType.PaoCao, and
    /// NonShared gives each import a fresh instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.PaoCao, "CKLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorCklv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
