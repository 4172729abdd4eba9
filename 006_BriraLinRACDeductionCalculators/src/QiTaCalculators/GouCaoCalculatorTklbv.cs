/*
 * Registers the GouCao deduction calculator for key "TKLBV"; it inherits every behaviour from
 * BaseDeductionCalculator unchanged, and MEF makes a separate instance for each import.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "TKLBV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class GouCaoCalculatorTklbv : BaseDeductionCalculator, IDeductionCalculator
  {
  }
}
