using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>
    /// The faces of an element's solids, sorted by the way they face.
    /// </summary>
    public class ElementFaceInfo
    {
        /// <summary>The plane faces that face up.</summary>
        public IList<IFace> TopFaces { get; } = new List<IFace>();

        /// <summary>The plane faces that face down.</summary>
        public IList<IFace> BottomFaces { get; } = new List<IFace>();
    }

    /// <summary>
    /// Quantities read from an element: the areas and volume of its solids, and products of its
    /// parameters.
    /// </summary>
    public abstract partial class BasePropAdapter
    {
        /// <summary>
        /// The up- and down-facing plane faces of the element's solids (those of its family
        /// instances included).
        /// </summary>
        protected static ElementFaceInfo ComputeInfo(IElement element)
        {
            ElementFaceInfo info = new ElementFaceInfo();
            foreach (IPlanarFace face in Solids(element).SelectMany(s => s.Faces).OfType<IPlanarFace>())
            {
                if (face.Normal.Z > 1e-6)
                {
                    info.TopFaces.Add(face);
                }
                else if (face.Normal.Z < -1e-6)
                {
                    info.BottomFaces.Add(face);
                }
            }
            return info;
        }

        /// <summary>The element's solids with a volume.</summary>
        protected internal static IEnumerable<ISolid> Solids(IElement element)
        {
            IGeometryElement geometry = element.get_Geometry();
            return geometry == null ? Enumerable.Empty<ISolid>() : Solids(geometry);
        }

        private static IEnumerable<ISolid> Solids(IGeometryElement geometry)
        {
            foreach (IGeometryObject item in geometry)
            {
                ISolid solid = item as ISolid;
                IGeometryInstance instance = item as IGeometryInstance;
                if (solid != null && solid.Volume > 0)
                {
                    yield return solid;
                }
                else if (instance != null && instance.GetInstanceGeometry() != null)
                {
                    foreach (ISolid inner in Solids(instance.GetInstanceGeometry()))
                    {
                        yield return inner;
                    }
                }
            }
        }

        /// <summary>
        /// The property this adapter is exported for: the area of the element's up-facing faces, in
        /// square metres.
        /// </summary>
        protected TranslateProperty GetComponentPropByArea(IElement f)
        {
            double area = ComputeInfo(f).TopFaces.Sum(face => face.Area) * SquareMetresPerSquareFoot;
            return Quantity(null, area);
        }

        /// <summary>
        /// The property this adapter is exported for: the volume of the element's solids, in cubic
        /// metres.
        /// </summary>
        protected TranslateProperty GetComponentPropByVolume(IElement f)
        {
            return Quantity(null, Solids(f).Sum(s => s.Volume) * CubicMetresPerCubicFoot);
        }

        /// <summary>
        /// The property this adapter is exported for, as the value entered on the element.
        /// </summary>
        protected TranslateProperty GetComponentPropByInsertValue(IElement f)
        {
            return GetComponentProp(f);
        }

        /// <summary>
        /// The product of the factors (a parameter's name gives its number, lengths in
        /// millimetres; a number is itself) divided by divideWhat, written under the field name
        /// given (else the adapter's code).
        /// </summary>
        protected TranslateProperty GetComponentPropByTwoMultiple(IElement f, object first, object second = null, object third = null, string tmepFieldName = null, double divideWhat = 1)
        {
            double product = new[] { first, second, third }.Where(x => x != null)
                .Aggregate(1.0, (p, x) => p * (x is string ? ci(f, (string)x) : Convert.ToDouble(x)));
            return Quantity(tmepFieldName, product / divideWhat);
        }

        /// <summary>
        /// The adapter's own property read from the element, its value revised by the rule given.
        /// </summary>
        protected TranslateProperty ReviseImperialByOne(IElement f, Func<double, double> revise)
        {
            TranslateProperty prop = GetComponentProp(f);
            if (prop != null)
            {
                prop.Value = revise(prop.Value);
            }
            return prop;
        }

        /// <summary>
        /// The product of the two named parameters, written under the field name given.
        /// </summary>
        protected TranslateProperty ReviseImperialByTwo(IElement f, string first, string second, string tmepFieldName = null)
        {
            return GetComponentPropByTwoMultiple(f, first, second, tmepFieldName: tmepFieldName);
        }

        /// <summary>A property under this adapter's code holding the value, named as given.</summary>
        private TranslateProperty Quantity(string name, double value)
        {
            ComponentExportAttribute key = (ComponentExportAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ComponentExportAttribute));
            return new TranslateProperty(key == null ? null : key.Code) { Name = name ?? (key == null ? null : key.Code), Value = value };
        }
    }

    /// <summary>
    /// Numbers and meshes as the face helpers compare them.
    /// </summary>
    public static class QuantityExtensions
    {
        /// <summary>True when the two numbers differ by no more than the tolerance.</summary>
        public static bool IsSame(this double value, double other, double tolerance)
        {
            return Math.Abs(value - other) <= tolerance;
        }

        /// <summary>The areas of the mesh's triangles.</summary>
        public static IList<double> Areas(this IMesh mesh)
        {
            List<double> areas = new List<double>();
            for (int i = 0; i < mesh.NumTriangles; i++)
            {
                IMeshTriangle t = mesh.get_Triangle(i);
                areas.Add((t.get_Vertex(1) - t.get_Vertex(0)).CrossProduct(t.get_Vertex(2) - t.get_Vertex(0)).GetLength() / 2);
            }
            return areas;
        }

        /// <summary>The integer the named parameter's text holds; 0 when it holds none.</summary>
        public static int ParseIntFromParameterAsString(this IElement element, string name)
        {
            IParameter parameter = element.get_Parameter(name);
            string text = parameter == null || !parameter.HasValue ? null : parameter.AsValueString() ?? parameter.AsString();
            int value;
            return int.TryParse(text, out value) ? value : 0;
        }
    }
}
