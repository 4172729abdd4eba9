using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Core.DB.Component
{
    /// <summary>The values kept on a body for the component it is deducted from.</summary>
    public enum PropertyType
    {
        /// <summary>Its volume (mm³).</summary>
        VolumeProperty
    }

    /// <summary>
    /// A body of a product in a calculation: a component's solid, or a part cut from one (mm, mm³). A part keeps
    /// the key of the product it comes from and the body it was cut from (Oriitem).
    /// </summary>
    public interface IGeometryObject
    {
        string Key { get; }
        double Volume { get; }
        /// <summary>A body of no solid.</summary>
        bool IsDefault { get; }
        BodyBox Boundingbox { get; }
        IGeometryObject Oriitem { get; set; }
        /// <summary>Whether its values are written again when its product is updated.</summary>
        bool UpdateTwice { get; set; }
        /// <summary>Whether its box is still to be worked out (else it is known).</summary>
        bool IndetemineBoundingBox { get; set; }
        /// <summary>Whether it is output as a body of its own.</summary>
        bool Output { get; set; }
        IGeometryObject GetDeepCopy();
        /// <summary>
        /// Cuts the other body with this one: the part of it inside this one (cut), and the further pieces the cut
        /// splits it into; false when the two do not meet.
        /// </summary>
        bool TryCut(bool keepSource, IGeometryObject other, out IList<IGeometryObject> cut, out IList<IGeometryObject> pieces);
        /// <summary>Keeps the value on the body's product for the component it is deducted from.</summary>
        void SetValue(PropertyType property, object value, ModelInstance component);
        /// <summary>The body and those it was cut from, the nearest first.</summary>
        IEnumerable<IGeometryObject> Traversal();
    }

    /// <summary>A body bounded by faces.</summary>
    public interface IPolySolid : IGeometryObject
    {
        /// <summary>The area of its faces (mm²).</summary>
        double TotalArea();
    }

    /// <summary>An axis-aligned box (mm).</summary>
    public class BodyBox
    {
        public BodyBox(XYZ min, XYZ max)
        {
            Min = min;
            Max = max;
        }

        public XYZ Min { get; private set; }
        public XYZ Max { get; private set; }

        public bool IsEmpty
        {
            get { return !(Min.X < Max.X && Min.Y < Max.Y && Min.Z < Max.Z); }
        }

        public XYZ Center
        {
            get { return new XYZ((Min.X + Max.X) / 2, (Min.Y + Max.Y) / 2, (Min.Z + Max.Z) / 2); }
        }

        /// <summary>The part of the box within the other (empty when they do not meet).</summary>
        public BodyBox Difference(BodyBox other)
        {
            return new BodyBox(new XYZ(Math.Max(Min.X, other.Min.X), Math.Max(Min.Y, other.Min.Y), Math.Max(Min.Z, other.Min.Z)),
                new XYZ(Math.Min(Max.X, other.Max.X), Math.Min(Max.Y, other.Max.Y), Math.Min(Max.Z, other.Max.Z)));
        }

        /// <summary>The box of a solid (in feet) in mm; an empty one without a solid.</summary>
        public static BodyBox Of(ISolid solid)
        {
            var box = solid == null ? null : solid.GetBoundingBox();
            return box == null ? new BodyBox(new XYZ(0, 0, 0), new XYZ(0, 0, 0)) : new BodyBox(box.Min.Multiply(304.8), box.Max.Multiply(304.8));
        }
    }

    /// <summary>The body of a product: its solid, the key of its product and the results its values are kept in.</summary>
    public class ProductBody : IPolySolid
    {
        private readonly IDictionary<string, ProductResult> _results;

        public ProductBody(ISolid solid, string key, IDictionary<string, ProductResult> results)
        {
            Solid = solid;
            Key = key;
            _results = results;
            IndetemineBoundingBox = true;
            Output = true;
        }

        public ISolid Solid { get; private set; }
        public string Key { get; private set; }
        public IGeometryObject Oriitem { get; set; }
        public bool UpdateTwice { get; set; }
        public bool IndetemineBoundingBox { get; set; }
        public bool Output { get; set; }

        public double Volume
        {
            get { return Solid == null ? 0.0 : Solid.Volume * 304.8 * 304.8 * 304.8; }
        }

        public bool IsDefault
        {
            get { return Solid == null; }
        }

        public BodyBox Boundingbox
        {
            get { return BodyBox.Of(Solid); }
        }

        public double TotalArea()
        {
            return Solid == null ? 0.0 : Solid.SurfaceArea * 304.8 * 304.8;
        }

        public IGeometryObject GetDeepCopy()
        {
            return new ProductBody(Solid == null ? null : Solid.Clone(), Key, _results) { Oriitem = this };
        }

        public bool TryCut(bool keepSource, IGeometryObject other, out IList<IGeometryObject> cut, out IList<IGeometryObject> pieces)
        {
            cut = new List<IGeometryObject>();
            pieces = new List<IGeometryObject>();
            var body = other as ProductBody;
            var utils = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IBooleanOperationsUtils>();
            if (Solid == null || body == null || body.Solid == null || utils == null || Boundingbox.Difference(body.Boundingbox).IsEmpty)
            {
                return false;
            }
            ISolid part;
            try
            {
                part = utils.ExecuteBooleanOperation(body.Solid, Solid, BooleanOperationsType.Intersect);
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            if (part == null || part.Volume <= 0)
            {
                return false;
            }
            cut.Add(new ProductBody(part, body.Key, body._results) { Oriitem = keepSource ? body.Oriitem : body });
            return true;
        }

        public void SetValue(PropertyType property, object value, ModelInstance component)
        {
            ProductResult result;
            if (!_results.TryGetValue(Key, out result))
            {
                _results[Key] = result = new ProductResult();
            }
            result.Values[property] = value;
        }

        public IEnumerable<IGeometryObject> Traversal()
        {
            for (IGeometryObject body = this; body != null; body = body.Oriitem)
            {
                yield return body;
            }
        }
    }

    /// <summary>The values a calculation keeps for a product.</summary>
    public class ProductResult
    {
        public ProductResult()
        {
            Values = new Dictionary<PropertyType, object>();
        }

        public IDictionary<PropertyType, object> Values { get; private set; }

        /// <summary>The value as T (the default when it is absent or null).</summary>
        public T GetProperty<T>(PropertyType property, T defaultValue)
        {
            object value;
            return Values.TryGetValue(property, out value) && value != null ? (T)Convert.ChangeType(value, typeof(T)) : defaultValue;
        }
    }

    /// <summary>The faults a calculation finds in a component.</summary>
    public enum Faults
    {
        /// <summary>The finish meets none of the components it is to be cut by.</summary>
        RENDERINGS_NOTINTERSEC
    }

    /// <summary>A fault found in a component and how it is dealt with (it is reported).</summary>
    public class FaultSolution
    {
        private FaultSolution(Faults fault)
        {
            Fault = fault;
        }

        public Faults Fault { get; private set; }

        public static FaultSolution Create(Faults fault)
        {
            return new FaultSolution(fault);
        }
    }
}
