/*
 * Exports a QiTaMian calculator for one code that declares no members, so it takes its behaviour
 * entirely from BaseDeductionCalculator and not from the ZhuangShi base.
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
    /// NonShared makes MEF create a fresh instance for every import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KNOFKLTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofkltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
