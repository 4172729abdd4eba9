using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Quantity;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators
{
    /// <summary>
    /// The helpers the calculators of every folder call on their base: finding the components
    /// around an instance, measuring them and writing the deducted value.
    /// </summary>
    public abstract partial class AbstractInstanceCalculator
    {
        /// <summary>
        /// The name under which the calculator records where its values came from (its type's name).
        /// </summary>
        protected string company
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// Materials a component must not have to be deducted (none listed).
        /// </summary>
        protected static readonly string[] G200B = new string[0];

        /// <summary>
        /// Materials a component must not have to be deducted (none listed).
        /// </summary>
        protected static readonly string[] G400B = new string[0];

        /// <summary>
        /// Whether the component is deducted from the current host (see ShouldDedcuct(options)).
        /// </summary>
        protected bool ShouldDedcuct(ModelInstance component)
        {
            var options = new CalculatorOptions
            {
                ModelInstance = Option == null ? null : Option.BaseComponent,
                DeductComponent = component,
                DeductionRuleItem = Option == null ? null : Option.DeductionRuleItem,
                DeductionRuleItemList = Option == null ? null : Option.DeductionRuleItemList,
            };
            return ShouldDedcuct(options);
        }

        /// <summary>
        /// The components that meet the instance and pass the filter.
        /// </summary>
        protected IList<ModelInstance> GetModelInstance(ModelInstance instance, Func<ModelInstance, bool> filter)
        {
            return CurrentModel.GetIntersectComponents(instance).Where(filter).ToList();
        }

        /// <summary>
        /// The developed area of the instance's sides, in mm².
        /// </summary>
        protected double GetSideDevelopedArea(ModelInstance instance)
        {
            return instance == null ? 0.0 : instance.ThisSideDevelopedArea;
        }

        /// <summary>
        /// Sets the result to the value left after deduction.
        /// </summary>
        protected void SetDeductValue(CalculatorOptions options, InterResult result, double value)
        {
            result.Value = value;
            result.DeductMode = DeductMode.Deduction;
        }

        /// <summary>
        /// Records the value left after deduction as one of the result's sub results.
        /// </summary>
        protected void SetInterResultList(CalculatorOptions options, InterResult result, double value)
        {
            result.SubItems.Add(new InterResult(value) { Instance = options.CurrentInstance });
        }

        /// <summary>
        /// Deducts the area each listed component covers: its plan area, or its length times the
        /// default width when it has no solid.
        /// </summary>
        protected void SetDeductValueByLenWitGeoArea(CalculatorOptions options, InterResult result, double defaultWidth, double defaultHeight, double defaultThickness)
        {
            var area = (Components ?? new List<ModelInstance>()).Sum(c =>
            {
                var planArea = c.CalculateQuantity(QuantityType.Area);
                return planArea > 0.0 ? planArea : c.CalculateQuantity(QuantityType.Length) * defaultWidth;
            });
            DeductionDicVal(null, area, result);
        }

        /// <summary>
        /// The geometry of a solid (the solid itself).
        /// </summary>
        protected ISolid GetGeometryElement(ISolid solid)
        {
            return solid;
        }

        /// <summary>
        /// The volume of a solid, in mm³ (0 without one).
        /// </summary>
        protected double GetVolume(ISolid solid)
        {
            const double mm = GeometryUtils.Feet2MilliMeter;
            return solid == null ? 0.0 : solid.Volume * mm * mm * mm;
        }

        /// <summary>
        /// The length of a solid: the longer plan side of its bounding box, in mm.
        /// </summary>
        protected double GetLength(ISolid solid)
        {
            var box = solid == null ? null : solid.GetBoundingBox();
            return box == null ? 0.0 : Math.Max(box.Max.X - box.Min.X, box.Max.Y - box.Min.Y) * GeometryUtils.Feet2MilliMeter;
        }

        /// <summary>
        /// Deducts the values of the given results from the target result.
        /// </summary>
        protected void Deduct(InterResult target, IList<InterResult> deducts, ModelInstance host)
        {
            foreach (var deduct in deducts ?? new List<InterResult>())
            {
                DeductionDicVal(null, deduct.Value, target);
            }
        }

        /// <summary>
        /// The result to write the calculated value to (the given one).
        /// </summary>
        protected InterResult CreateResult(InterResult result)
        {
            return result;
        }
    }
}
