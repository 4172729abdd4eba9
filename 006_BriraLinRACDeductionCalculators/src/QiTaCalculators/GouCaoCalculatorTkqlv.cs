/*
 * Exports the GouCao deduction calculator keyed "TKQLV"; it has no members, so
 * BaseDeductionCalculator supplies every result, and MEF constructs a new instance per import.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "TKQLV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class GouCaoCalculatorTkqlv : BaseDeductionCalculator, IDeductionCalculator
  {
  }
}
