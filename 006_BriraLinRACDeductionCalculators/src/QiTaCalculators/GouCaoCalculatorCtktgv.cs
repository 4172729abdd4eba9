/*
 * Declares the GouCao deduction calculator exported as "CTKTGV"; having no overrides, it relies
 * wholly on BaseDeductionCalculator, and MEF makes a new instance per import.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "CTKTGV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class GouCaoCalculatorCtktgv : BaseDeductionCalculator, IDeductionCalculator
  {
  }
}
