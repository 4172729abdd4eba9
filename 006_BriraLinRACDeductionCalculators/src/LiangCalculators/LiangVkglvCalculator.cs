/*
 * Supplies a BaseDeductionCalculator for ComponentType.LiangVkglv without changing any inherited
 * behaviour.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using DB = Autodesk.Revit.DB;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators {
    /// <summary>
    /// NonShared gives every consumer a fresh instance. The export pairs the IDeductionCalculator
    /// contract with ComponentType.LiangVkglv and the "VKGLV" string.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared),
    ComponentExport(typeof(IDeductionCalculator), ComponentType.LiangVkglv, "VKGLV")]
    public class LiangVkglvCalculator : BaseDeductionCalculator, IDeductionCalculator {
    }
}
