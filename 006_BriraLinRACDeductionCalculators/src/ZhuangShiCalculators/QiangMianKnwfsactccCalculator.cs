/*
 * Registers a QiangMian calculator under "KNWFSACTCC" whose whole deduction behaviour is inherited
 * from BaseZhuangShiDeductionCalculator.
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
    /// NonShared: a fresh instance is made for each import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KNWFSACTCC" )]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKnwfsactccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
