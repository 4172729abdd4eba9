/*
 * Declares the GouCao deduction calculator for "TKSXV"; all of its logic is inherited from
 * BaseDeductionCalculator, and MEF creates an independent instance for each import.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "TKSXV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class GouCaoCalculatorTksxv : BaseDeductionCalculator, IDeductionCalculator
  {
  }
}
