/*
 * Declares the GouCao deduction calculator keyed "TKGZV"; with no overrides all logic comes from
 * BaseDeductionCalculator, and MEF constructs a new instance for each import.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "TKGZV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class GouCaoCalculatorTkgzv : BaseDeductionCalculator, IDeductionCalculator
  {
  }
}
