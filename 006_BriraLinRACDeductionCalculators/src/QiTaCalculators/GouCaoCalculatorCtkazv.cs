/*
 * Registers the GouCao deduction calculator for key "CTKAZV"; it overrides nothing, so
 * BaseDeductionCalculator supplies all behaviour, and MEF creates a new instance per import.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "CTKAZV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class GouCaoCalculatorCtkazv : BaseDeductionCalculator, IDeductionCalculator
  {
  }
}
