/*
 * Registers an empty BaseDeductionCalculator subclass for ComponentType.LiangVkdgm, so its results
 * come entirely from the base class.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry.Core;
using DB = Autodesk.Revit.DB;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators {
    /// <summary>
    /// With NonShared, a separate instance is composed for every import. The ComponentExport
    /// arguments tie this class to IDeductionCalculator, ComponentType.LiangVkdgm and "VKDGM".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared),
    ComponentExport(typeof(IDeductionCalculator), ComponentType.LiangVkdgm, "VKDGM")]
    public class LiangVkdgmCalculator : BaseDeductionCalculator, IDeductionCalculator {
    }
}
