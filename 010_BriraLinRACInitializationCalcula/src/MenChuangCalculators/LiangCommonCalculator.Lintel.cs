using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.InitializationCalculators.MenChuangCalculators;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    /// <summary>
    /// The lintel (过梁) side of the beam calculations: a measure of a given kind, the value with the
    /// rebar it takes, the lintel's area, volume and length, and the map of the sketch curves a
    /// lintel drawn as a beam is made from.
    /// </summary>
    public partial class LiangCommonCalculator
    {
        /// <summary>
        /// A lintel measure: Height is the height of its box (mm); the other kinds are the values set
        /// on it under their names; blank without one.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c, CalType type)
        {
            EnsureComposed();
            var instance = c.CurrentInstance;
            if (type == CalType.Height)
            {
                return instance == null || instance.Instance == null
                    ? InterResult.Blank
                    : new InterResult(ExportCode, FeetUtils.ToMm(instance.Instance.GetHeight()));
            }
            var value = GetComponentValue(instance, type.ToString());
            return value == null ? InterResult.Blank : new InterResult(ExportCode, value.Value);
        }

        /// <summary>
        /// The value this calculator is exported for (its node entry); a lintel calculated here takes
        /// no rebar information.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c, out IRebarInfo rebarInfo)
        {
            rebarInfo = null;
            return Calculate(c);
        }

        /// <summary>
        /// Records in the map the model curves named in the text (their ids, ';'-separated), each to
        /// itself; the width of the beam they draw is kept with the curves by the beam.
        /// </summary>
        protected void SetBeamSketchMap(double width, string modelCurves, IDictionary<IModelCurve, IModelCurve> map)
        {
            var document = RevitModelManager == null ? null : RevitModelManager.Document;
            if (document == null || string.IsNullOrEmpty(modelCurves))
            {
                return;
            }
            foreach (var id in modelCurves.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var curve = document.GetElement(id.Trim()) as IModelCurve;
                if (curve != null)
                {
                    map[curve] = curve;
                }
            }
        }

        /// <summary>
        /// The lintel's surface area (m²), volume (m³) and length (the longer side of its box in plan,
        /// m) from its geometry.
        /// </summary>
        protected InterResult Calcu(FamilyInstanceItem beam, ModelInstance component)
        {
            var result = new InterResult();
            var geometry = component == null ? null : GeometryManager.GetGeometry(component);
            var solid = geometry == null ? null : geometry.GetOriginalSolid();
            if (solid == null)
            {
                return result;
            }
            result.Area = FeetUtils.ToMeter2(solid.SurfaceArea);
            result.Volume = FeetUtils.ToMeter3(solid.Volume);
            var box = component.Instance == null ? null : component.Instance.get_BoundingBox(null);
            result.Length = box == null ? 0.0 : FeetUtils.ToMeter(Math.Max(box.Max.X - box.Min.X, box.Max.Y - box.Min.Y));
            return result;
        }
    }
}
