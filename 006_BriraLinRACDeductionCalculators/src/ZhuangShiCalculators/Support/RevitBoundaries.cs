using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using Rvt = Autodesk.Revit.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>The names of the finish management settings.</summary>
    public static class PropertyNames
    {
        /// <summary>Whether deduction is switched on for the finish.</summary>
        public const string DeductionSwitch = "DeductionSwitch";
    }

    /// <summary>
    /// The finishes worked out over the Revit model's own elements (a room's boundary extruded).
    /// </summary>
    public partial class BaseZhuangShiDeductionCalculator
    {
        private ModelInstance _faceMarginComponent;

        /// <summary>The calculator's name (its type's name).</summary>
        protected string Name
        {
            get { return GetType().Name; }
        }

        /// <summary>Takes the component whose faces the boundaries are worked out for.</summary>
        protected void ElementFaceMargin(ModelInstance component)
        {
            _faceMarginComponent = component;
        }

        /// <summary>
        /// The boundary loops of the target when it is a Revit room or area (none for anything else).
        /// </summary>
        protected IList<IList<Rvt.BoundarySegment>> GetPorcessedBoundaries(object target, Rvt.SpatialElementBoundaryOptions options)
        {
            var spatial = target as Rvt.SpatialElement;
            return spatial == null ? new List<IList<Rvt.BoundarySegment>>() : spatial.GetBoundarySegments(options) ?? new List<IList<Rvt.BoundarySegment>>();
        }

        /// <summary>The boundary loops as given (the offset is not applied to segments).</summary>
        protected IList<IList<Rvt.BoundarySegment>> GetExtendedBoundaries(IList<IList<Rvt.BoundarySegment>> boundaries, double offset)
        {
            return boundaries;
        }

        /// <summary>One curve loop per boundary loop.</summary>
        protected IList<Rvt.CurveLoop> BuildCurveLoopFromBoundarySegments(IList<IList<Rvt.BoundarySegment>> boundaries)
        {
            return boundaries.Where(loop => loop.Count > 0)
                .Select(loop => Rvt.CurveLoop.Create(loop.Select(s => s.GetCurve()).ToList())).ToList();
        }

        /// <summary>The volume of the solid (mm³; 0 without one) as the result's deducted volume.</summary>
        protected void AssignmentDeductionVolume(Rvt.Solid solid, CalculatorOptions i, InterResult o)
        {
            o.DedactVolume = solid == null ? 0.0 : solid.Volume * 304.8 * 304.8 * 304.8;
        }
    }
}
