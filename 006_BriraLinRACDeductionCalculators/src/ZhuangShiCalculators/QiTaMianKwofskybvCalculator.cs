/*
 * Registers an empty QiTaMian calculator under its own key that inherits everything from
 * BaseDeductionCalculator, with a new MEF instance per import.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFSKYBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofskybvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
