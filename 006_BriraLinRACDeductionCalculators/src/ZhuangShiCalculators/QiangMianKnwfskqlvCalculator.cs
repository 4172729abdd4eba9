/*
 * Registers a QiangMian calculator under "KNWFSKQLV" with an empty body, so
 * BaseZhuangShiDeductionCalculator supplies all its behaviour.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared: imports never share an instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KNWFSKQLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKnwfskqlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
