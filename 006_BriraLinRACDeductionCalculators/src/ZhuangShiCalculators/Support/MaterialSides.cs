using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BriraLin.GIS.Geometry2D;
using BriraLin.GIS.Geometry3D;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Quantity;
using BriraLin.RAC.Stuff.Common;

namespace BriraLin.RAC.Core.DB.Material.Sides
{
    /// <summary>
    /// The sides of a component: 面0 to 面3 its vertical sides, 面4 its top, 面5 its bottom.
    /// </summary>
    [Flags]
    public enum SideType
    {
        面0 = 1,
        面1 = 2,
        面2 = 4,
        面3 = 8,
        面4 = 16,
        面5 = 32
    }

    /// <summary>Which way a surface lies.</summary>
    public enum SurfaceDirection
    {
        Horizontal = 0,
        WestEast = 64,
        NorthSouth = 128
    }

    /// <summary>How a surface lies.</summary>
    public class Orientation
    {
        public SurfaceDirection Direction { get; set; }
    }

    /// <summary>
    /// What a finish deduction works on: the finished component and the finish's name.
    /// </summary>
    public class DeductionTargetInfo
    {
        public DeductionTargetInfo(CalculatorOptions options)
        {
            var host = options == null ? null : options.BaseComponent;
            Component = new FinishComponent(host);
            Name = host == null ? null : host.ComponentDef != null ? host.ComponentDef.Name : host.Name;
        }

        public FinishComponent Component { get; private set; }
        public string Name { get; private set; }
    }

    public static class DeductionTargetExtensions
    {
        /// <summary>What the finish deduction of the options works on.</summary>
        public static DeductionTargetInfo DeductInfo(this CalculatorOptions options)
        {
            return new DeductionTargetInfo(options);
        }
    }

    /// <summary>
    /// A finished component: its top and bottom levels (model units), the rooms it belongs to, and
    /// the names of its calculated values.
    /// </summary>
    public class FinishComponent
    {
        private readonly ModelInstance _instance;

        public FinishComponent(ModelInstance instance)
        {
            _instance = instance;
        }

        public ModelInstance Instance
        {
            get { return _instance; }
        }

        /// <summary>The level of its top.</summary>
        public double p_Height
        {
            get
            {
                var box = Box();
                return box == null ? 0.0 : box.Max.Z;
            }
        }

        /// <summary>Where its bottom is.</summary>
        public ComponentBase p_RelativeToBase
        {
            get
            {
                var box = Box();
                return new ComponentBase(box == null ? 0.0 : box.Min.Z);
            }
        }

        /// <summary>The rooms that meet the component.</summary>
        public IList<FinishContainer> c_BelongContainersCollection
        {
            get
            {
                return CurrentModel.GetIntersectComponents(_instance).Where(c => c.ComponentType == ComponentType.FangJian)
                    .Select(c => new FinishContainer(c)).ToList();
            }
        }

        /// <summary>The component's calculated values by name.</summary>
        public IList<ComponentAttribute> c_Attributes
        {
            get
            {
                return _instance == null || _instance.AnalysisStatus == null ? new List<ComponentAttribute>()
                    : _instance.AnalysisStatus.Results.Keys.Select(k => new ComponentAttribute(k)).ToList();
            }
        }

        private RvtWrapper.Core.DB.IBoundingBoxXYZ Box()
        {
            var solid = _instance == null || _instance.Instance == null ? null : _instance.Solid;
            return solid == null ? null : solid.GetBoundingBox();
        }
    }

    /// <summary>The base a component stands on: its offset (the level of its bottom).</summary>
    public class ComponentBase
    {
        public ComponentBase(double offsetZ)
        {
            p_OffsetZ = offsetZ;
        }

        public double p_OffsetZ { get; private set; }
    }

    /// <summary>A named value of a component.</summary>
    public class ComponentAttribute
    {
        public ComponentAttribute(string name)
        {
            p_Name = name;
        }

        public string p_Name { get; private set; }
    }

    /// <summary>
    /// A room a component belongs to: its floor region as finish material, its plan area, its name.
    /// </summary>
    public class FinishContainer
    {
        private readonly ModelInstance _room;

        public FinishContainer(ModelInstance room)
        {
            _room = room;
        }

        public string p_Name
        {
            get { return _room.Name; }
        }

        public GeneralMaterial p_Material
        {
            get { return GeneralMaterial.FromElement(_room.Instance); }
        }

        /// <summary>The plan area of the room (model units).</summary>
        public ContainerArea p_ExtendedArea
        {
            get
            {
                var material = p_Material;
                return material == null ? null
                    : new ContainerArea(Math.Abs(material.Brep.Faces.SelectMany(f => f.Boundaries).Sum(b => b.Area)));
            }
        }
    }

    /// <summary>An area (model units).</summary>
    public class ContainerArea
    {
        public ContainerArea(double area)
        {
            p_Area = area;
        }

        public double p_Area { get; private set; }
    }

    /// <summary>
    /// The part of a component's side a room shares: as high as the component and the room overlap,
    /// as wide as the line it runs along (a top or bottom: the room's plan area); Value is its area in
    /// mm². Enumerating it gives itself when it has an area.
    /// </summary>
    public class PropertyShareRect : IQuantity, IEnumerable<PropertyShareRect>
    {
        private const double MmPerFoot = 304.8;

        public PropertyShareRect(FinishComponent component, object container, SideType side, object geometry, object volume)
        {
            Side = side;
            Height = Overlap(component, container);
            double area;
            var line = geometry as Curve;
            var region = geometry as GeneralMaterial ?? Region(container);
            if (volume is double)
            {
                area = Height > 0 ? (double)volume / Height : 0.0;
            }
            else if (line != null)
            {
                area = line.Length * Height;
            }
            else if ((side & (SideType.面4 | SideType.面5)) != 0 || geometry is IEnumerable<Vector> || geometry is Vector)
            {
                area = region == null ? 0.0 : Math.Abs(region.Brep.Faces.SelectMany(f => f.Boundaries).Sum(b => b.Area));
            }
            else
            {
                area = region == null ? 0.0 : region.Brep.Edges.Sum(e => e.Curve.Length) * Height;
            }
            Value = area * MmPerFoot * MmPerFoot;
        }

        public PropertyShareRect(FinishComponent component, object container, SideType side, double area)
        {
            Side = side;
            Height = Overlap(component, container);
            Value = area * MmPerFoot * MmPerFoot;
        }

        private PropertyShareRect(SideType side, double height, double value)
        {
            Side = side;
            Height = height;
            Value = value;
        }

        public SideType Side { get; private set; }

        /// <summary>The height shared (model units).</summary>
        public double Height { get; private set; }

        /// <summary>The area shared, in mm².</summary>
        public double Value { get; private set; }

        /// <summary>This part less the other's area (nothing when the other covers it).</summary>
        public PropertyShareRect Cut(PropertyShareRect other)
        {
            return new PropertyShareRect(Side, Height, Math.Max(0.0, Value - (other == null ? 0.0 : other.Value)));
        }

        public IEnumerator<PropertyShareRect> GetEnumerator()
        {
            return (Value > 0 ? new[] { this } : new PropertyShareRect[0]).AsEnumerable().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private static GeneralMaterial Region(object container)
        {
            var room = container as FinishContainer;
            return room != null ? room.p_Material : container as GeneralMaterial;
        }

        private static double Overlap(FinishComponent component, object container)
        {
            var region = Region(container);
            if (component == null || region == null)
            {
                return 0.0;
            }
            var top = Math.Min(component.p_Height, region.Levels[0].Z);
            var bottom = Math.Max(component.p_RelativeToBase.p_OffsetZ, region.Levels[1].Z);
            return Math.Max(0.0, top - bottom);
        }
    }
}
