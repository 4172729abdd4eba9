/*
 * Provides the GouCao deduction calculator exported as "TKLV"; nothing is overridden, so
 * BaseDeductionCalculator decides all results, and MEF gives each import a fresh instance.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "TKLV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class GouCaoCalculatorTklv : BaseDeductionCalculator, IDeductionCalculator
  {
  }
}
