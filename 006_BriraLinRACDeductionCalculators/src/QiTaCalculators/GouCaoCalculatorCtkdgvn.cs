/*
 * Exports the GouCao deduction calculator keyed "CTKDGVN"; with no members of its own it runs
 * entirely on BaseDeductionCalculator, and MEF builds a fresh instance for each import.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "CTKDGVN")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class GouCaoCalculatorCtkdgvn : BaseDeductionCalculator, IDeductionCalculator
  {
  }
}
