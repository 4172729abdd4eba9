/*
 * Exposes BaseDeductionCalculator under ComponentType.LiangVayydv. The class adds no members, so
 * all of its behaviour is inherited unchanged from the base class.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.Windows;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry.Core;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Geometry.Core;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Geometry.Core;
using DB = Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators {
    /// <summary>
    /// NonShared makes the MEF container create a new instance for each import, so instance state
    /// in the base class is not shared between consumers. ComponentExport pairs the
    /// IDeductionCalculator contract with this component type and the "VAYYDV" string.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared),
     ComponentExport(typeof(IDeductionCalculator), ComponentType.LiangVayydv, "VAYYDV")]
    public class LiangVayydvCalculator : BaseDeductionCalculator, IDeductionCalculator {
    }
}
