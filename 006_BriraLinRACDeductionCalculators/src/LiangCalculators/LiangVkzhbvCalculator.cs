/*
 * Provides the inherited BaseDeductionCalculator behaviour for ComponentType.LiangVkzhbv. The body
 * adds no members.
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
using BriraLin.RAC.Geometry.Core;
using DB = Autodesk.Revit.DB;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators {
    /// <summary>
    /// NonShared makes the container create one instance per import. The export pairs the
    /// IDeductionCalculator contract with this component type and "VKZHBV".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared),
    ComponentExport(typeof(IDeductionCalculator), ComponentType.LiangVkzhbv, "VKZHBV")]
    public class LiangVkzhbvCalculator : BaseDeductionCalculator, IDeductionCalculator {
    }
}
