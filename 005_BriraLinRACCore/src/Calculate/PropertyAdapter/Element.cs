using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter.Drawing;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using Wrapper = BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// The component calculated as an element of a drawing calculation: its values by code (a value
    /// not set reads int.MaxValue), its location, facing and side directions, whether it stands
    /// outside a host, its document, and the plane of one of its sides.
    /// </summary>
    public class Element
    {
        private readonly IDictionary<string, double> _values = new Dictionary<string, double>();

        /// <summary>
        /// The kinds of element a drawn line is cast against.
        /// </summary>
        public enum FilterElementType
        {
            BuildElement,
        }

        public Element(ModelInstance instance)
        {
            Instance = instance;
        }

        public ModelInstance Instance { get; private set; }

        private Wrapper.IElement RevitElement
        {
            get { return Instance == null ? null : Instance.Instance; }
        }

        public double GetDoubleProperty(string code)
        {
            double value;
            if (_values.TryGetValue(code, out value))
            {
                return value;
            }
            var result = Instance == null || Instance.AnalysisStatus == null ? null : Instance.AnalysisStatus.GetResult(code);
            return result == null ? int.MaxValue : result.Value;
        }

        /// <summary>
        /// The distance to the border a code names: the value under it; 0 without one.
        /// </summary>
        public double GetBorderDistance(string code)
        {
            var value = GetDoubleProperty(code);
            return value == int.MaxValue ? 0.0 : value;
        }

        public void SetProperty(string code, double value)
        {
            _values[code] = value;
            if (Instance != null && Instance.AnalysisStatus != null)
            {
                Instance.AnalysisStatus.SetResult(code, new InterResult(code, value));
            }
        }

        public void SetDoubleProperty(string code, double value)
        {
            SetProperty(code, value);
        }

        /// <summary>
        /// The element's location point (the centre of its box where it has none).
        /// </summary>
        public object Location
        {
            get
            {
                var element = RevitElement;
                var point = element == null ? null : element.Location as Wrapper.ILocationPoint;
                if (point != null)
                {
                    return new IPoint(point.Point.X, point.Point.Y, point.Point.Z);
                }
                var box = element == null ? null : element.get_BoundingBox(null);
                return box == null ? new IPoint(0, 0, 0) : new IPoint((box.Min.X + box.Max.X) / 2, (box.Min.Y + box.Max.Y) / 2, (box.Min.Z + box.Max.Z) / 2);
            }
        }

        /// <summary>
        /// Whether it stands outside a host (it has none).
        /// </summary>
        public bool IsOut()
        {
            var instance = RevitElement as Wrapper.IFamilyInstance;
            return instance == null || instance.Host == null;
        }

        public DrawingDocument Document
        {
            get { return new DrawingDocument(RevitElement == null ? null : RevitElement.Document); }
        }

        /// <summary>
        /// The direction it faces (its host's side it looks to); Y without a facing.
        /// </summary>
        public Vector3D HostOrientation
        {
            get
            {
                var instance = RevitElement as Wrapper.IFamilyInstance;
                var facing = instance == null ? null : instance.FacingOrientation;
                return facing == null ? new Vector3D(0, 1, 0) : new Vector3D(facing.X, facing.Y, facing.Z);
            }
        }

        /// <summary>
        /// The direction across its facing, in plan.
        /// </summary>
        public Vector3D HandOrientation
        {
            get
            {
                var facing = HostOrientation;
                return new Vector3D(facing.Y, -facing.X, 0);
            }
        }

        /// <summary>
        /// The plane of its side facing a direction, through its location, on its element.
        /// </summary>
        public IPlane GetBorderPlane(string name, Vector3D direction)
        {
            return new IPlane((IPoint)Location, direction, new ElementId(RevitElement));
        }
    }

    /// <summary>
    /// What the drawing calculators read: the element calculated, the temporary view they draw in and
    /// the geometry they take.
    /// </summary>
    public partial class CalculatorOptions
    {
        private Element _element;
        private TempView3D _tempView3D;

        public Element Element
        {
            get { return _element ?? (_element = new Element(CurrentInstance)); }
        }

        public TempView3D TempView3D
        {
            get { return _tempView3D ?? (_tempView3D = new TempView3D()); }
        }

        public GeometryProvider GeometryProvider
        {
            get { return new GeometryProvider(); }
        }

        /// <summary>
        /// The lines of the beams a groove runs along: the drawing keeps none of them.
        /// </summary>
        public void SetLiangZhongLines()
        {
        }
    }
}
