/*
 * Registers the GouCao deduction calculator for "CTKTZV"; BaseDeductionCalculator supplies
 * everything because nothing is overridden, and MEF builds a separate instance per import.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "CTKTZV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class GouCaoCalculatorCtktzv : BaseDeductionCalculator, IDeductionCalculator
  {
  }
}
