using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>An option a calculation is given for its item: its value.</summary>
    public abstract class CalculationOption
    {
        public object Value { get; set; }
    }

    /// <summary>The width (mm) of the band along a slab's side that the other faces' pieces are tested against.</summary>
    public class OQTWidth : CalculationOption
    {
    }

    public static class CalculationOptions
    {
        /// <summary>The option of the kind given to the item: its named value of the option's name (null when it has none).</summary>
        public static T GetOption<T>(this CalculatorOptions i) where T : CalculationOption, new()
        {
            var item = i.BaseComponent;
            var value = item == null ? null : item.GetNamedValue(typeof(T).Name);
            return value == null ? null : new T { Value = value };
        }
    }

    /// <summary>The named values of a room and of the pieces the other faces' deductions read and keep.</summary>
    public enum LevelProperty
    {
        /// <summary>The room's height (mm).</summary>
        RoomHeigh,
        /// <summary>The height of the region of a piece met by a slab's side.</summary>
        IntersectedRegion
    }

    /// <summary>The named values of a slab's geometry.</summary>
    public enum SlabProperty
    {
        /// <summary>Its thickness (mm): how high its sides are tested.</summary>
        SlabHeight
    }

    /// <summary>How pieces are related to each other: a piece of the wall finish and the piece it is cut from.</summary>
    public enum RelationType
    {
        QiQiangOfdnsx
    }

    public enum ParentChildSearchDirection
    {
        Up,
        Down
    }

    /// <summary>A geometry the geometry service is asked to make for a model element, at a height (mm) or its own.</summary>
    public class GeometryServiceInput
    {
        public string ModelId { get; set; }

        public double? Height { get; set; }
    }

    /// <summary>The pieces of other faces the deductions test against the slabs' sides.</summary>
    public static class QiTaMianQuickDoCalc
    {
        /// <summary>The item's pieces: the item and the instances cut from it.</summary>
        public static IList<ModelInstance> GetQiQiangQTKZWhsfq(BaseZhuangShiDeductionCalculator calculator, CalculatorOptions i, InterResult o)
        {
            return Pieces(i.BaseComponent);
        }

        /// <summary>The pieces of the parent piece (the item's when it has none).</summary>
        public static IList<ModelInstance> GetQiQiangQTKSMBBQ(BaseZhuangShiDeductionCalculator calculator, CalculatorOptions i, ModelInstance parent)
        {
            return Pieces(parent ?? i.BaseComponent);
        }

        private static IList<ModelInstance> Pieces(ModelInstance item)
        {
            var pieces = new List<ModelInstance>();
            if (item != null)
            {
                pieces.Add(item);
                pieces.AddRange(CurrentModel.Instances.Where(c => c.ParentId == item.Id));
            }
            return pieces;
        }
    }

    /// <summary>The height a wall finish's pieces are taken to, kept on the piece.</summary>
    public static class QiQiangRule
    {
        private const string HeightOption = "HeightOption";

        /// <summary>The height kept on the piece with the id (0 when none is).</summary>
        public static double GetHeightOption(Guid id)
        {
            var piece = CurrentModel.Instances.FirstOrDefault(c => c.Id == id);
            return piece == null ? 0.0 : Convert.ToDouble(piece.Attributes[HeightOption] ?? 0.0, CultureInfo.InvariantCulture);
        }

        public static void SetHeightOption(ModelInstance piece, double height)
        {
            piece.Attributes[HeightOption] = height;
        }
    }

    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>The geometries the pieces tested ask for (one each).</summary>
        protected List<GeometryServiceInput> geometryServiceInputs = new List<GeometryServiceInput>();

        /// <summary>The geometries the hits ask for (the slab's and the room's, at the room's height).</summary>
        protected List<GeometryServiceInput> gsInputRes = new List<GeometryServiceInput>();

        protected GeometryServiceInput GetGeoInputModel(string modelId, double? height = null)
        {
            return new GeometryServiceInput { ModelId = modelId, Height = height };
        }

        /// <summary>
        /// A named value of the instance: one kept on it by a calculation, else (for a room's height) its height, else
        /// its own (null without an instance).
        /// </summary>
        protected object GetAttribute(ModelInstance instance, LevelProperty property)
        {
            if (instance == null)
            {
                return null;
            }
            var kept = instance.Attributes[property.ToString()];
            if (kept != null)
            {
                return kept;
            }
            var box = property == LevelProperty.RoomHeigh && instance.Instance != null && instance.Solid != null ? instance.Solid.GetBoundingBox() : null;
            return box != null ? (box.Max.Z - box.Min.Z) * 304.8 : instance.GetNamedValue(property.ToString());
        }

        protected void SetAttribute(ModelInstance instance, LevelProperty property, object value)
        {
            SetAttribute(instance, property.ToString(), value);
        }

        protected void SetAttribute(ModelInstance instance, string name, object value)
        {
            instance.Attributes[name] = value;
        }

        /// <summary>The instances related to the component in the direction: up its parents (the nearest first), down its children.</summary>
        protected IList<ModelInstance> GetByRelationNoThrow(RelationType relation, ModelInstance component, ParentChildSearchDirection direction)
        {
            var related = new List<ModelInstance>();
            if (component == null)
            {
                return related;
            }
            if (direction == ParentChildSearchDirection.Down)
            {
                related.AddRange(CurrentModel.Instances.Where(c => c.ParentId == component.Id));
                return related;
            }
            var parent = CurrentModel.Instances.FirstOrDefault(c => c.Id == component.ParentId);
            while (parent != null && !related.Contains(parent))
            {
                related.Add(parent);
                var id = parent.ParentId;
                parent = CurrentModel.Instances.FirstOrDefault(c => c.Id == id);
            }
            return related;
        }

        /// <summary>Whether the piece crosses the slab's side within the band of the height (mm) over the side's bottom.</summary>
        protected bool IsInters(string height, SurfacePolyline side, ModelInstance piece, string slabModelId)
        {
            return Meets(height, side, piece, slabModelId, false);
        }

        /// <summary>Whether the piece meets the slab's side (touching it counts) within the band of the height over its bottom.</summary>
        protected bool IsIntersNoHard(string height, SurfacePolyline side, ModelInstance piece, string slabModelId)
        {
            return Meets(height, side, piece, slabModelId, true);
        }

        private static bool Meets(string height, SurfacePolyline side, ModelInstance piece, string slabModelId, bool touching)
        {
            var box = piece == null || piece.ModelId == slabModelId || piece.Instance == null || piece.Solid == null ? null : piece.Solid.GetBoundingBox();
            if (box == null || side.Points.Count < 2)
            {
                return false;
            }
            double band;
            var top = double.TryParse(height, NumberStyles.Float, CultureInfo.InvariantCulture, out band) ? side.Min.Z + band : side.Max.Z;
            var min = box.Min.Multiply(304.8);
            var max = box.Max.Multiply(304.8);
            var corners = new[] { min.X, max.X }.SelectMany(x => new[] { min.Y, max.Y }.Select(y => new XYZ(x, y, 0))).ToList();
            var along = new XYZ(side.Max.X - side.Min.X, side.Max.Y - side.Min.Y, 0);
            var first = side.Points[0];
            var edge = side.Points.Skip(1).Select(p => new XYZ(p.X - first.X, p.Y - first.Y, 0)).OrderByDescending(v => v.GetLength()).First().Normalize();
            var normal = new XYZ(edge.Y, -edge.X, 0);
            var plane = normal.DotProduct(new XYZ(first.X, first.Y, 0));
            Func<IEnumerable<double>, double, double, bool> overlaps = (values, low, high) =>
                touching ? values.Min() <= high + 1e-6 && values.Max() >= low - 1e-6 : values.Min() < high - 1e-6 && values.Max() > low + 1e-6;
            var sidePositions = side.Points.Select(p => edge.DotProduct(new XYZ(p.X, p.Y, 0))).ToList();
            return along.GetLength() > 0
                   && overlaps(corners.Select(c => normal.DotProduct(c)), plane, plane)
                   && overlaps(corners.Select(c => edge.DotProduct(c)), sidePositions.Min(), sidePositions.Max())
                   && overlaps(new[] { min.Z, max.Z }, side.Min.Z, top);
        }
    }
}
