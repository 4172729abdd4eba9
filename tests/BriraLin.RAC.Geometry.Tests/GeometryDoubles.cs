using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using Moq;

namespace BriraLin.RAC.Geometry.Tests
{
    /// <summary>
    /// Doubles of the Revit wrapper interfaces: axis-aligned boxes with planar faces, straight lines,
    /// curve loops, extrusions of rectangular loops, a document and a model of component instances.
    /// </summary>
    internal sealed class GeometryDoubles
    {
        internal readonly Mock<ICreationApplication> Creation = new Mock<ICreationApplication>();
        internal readonly Mock<IGeometryCreationUtilities> GeometryCreation = new Mock<IGeometryCreationUtilities>();
        internal readonly Mock<IDocument> Document = new Mock<IDocument>();
        internal readonly Mock<IRevitModelManager> RevitModelManager = new Mock<IRevitModelManager>();
        internal readonly List<ModelInstance> Instances = new List<ModelInstance>();
        internal readonly List<ISolid> CreatedElements = new List<ISolid>();
        private readonly Dictionary<int, IElement> m_elements = new Dictionary<int, IElement>();
        private int m_nextId = 1;

        internal GeometryDoubles()
        {
            Creation.Setup(c => c.NewOptions()).Returns(new Mock<IOptions>().Object);
            Creation.Setup(c => c.ShortCurveTolerance).Returns(1.0e-3);
            Creation.Setup(c => c.NewLineBound(It.IsAny<XYZ>(), It.IsAny<XYZ>())).Returns((XYZ a, XYZ b) => Line(a, b));
            Creation.Setup(c => c.NewCurveLoop(It.IsAny<IList<ICurve>>())).Returns((IList<ICurve> curves) => new CurveLoop(curves));
            Creation.Setup(c => c.NewTransformTranslation(It.IsAny<XYZ>())).Returns((XYZ v) => Translation(v));
            Creation.Setup(c => c.Create(It.IsAny<IDocument>(), It.IsAny<ISolid>())).Returns((IDocument d, ISolid s) =>
            {
                CreatedElements.Add(s);
                return new Mock<IFreeFormElement>().Object;
            });
            GeometryCreation.Setup(g => g.CreateExtrusionGeometry(It.IsAny<IList<ICurveLoop>>(), It.IsAny<XYZ>(), It.IsAny<double>()))
                .Returns((IList<ICurveLoop> loops, XYZ direction, double distance) => Extrude(loops[0], direction, distance));
            Document.Setup(d => d.GetElement(It.IsAny<IElementId>())).Returns((IElementId id) => m_elements[id.IntegerValue]);

            var model = new Mock<IRevitModel>();
            var components = new Mock<IModelComponentManager>();
            components.Setup(m => m.GetComponentInstance(It.IsAny<Guid>())).Returns((Guid id) => Instances.FirstOrDefault(i => i.Id == id));
            components.Setup(m => m.GetAllComponentInstances()).Returns(() => Instances);
            model.Setup(m => m.ModelComponentManager).Returns(components.Object);
            RevitModelManager.Setup(m => m.CurrentModel).Returns(model.Object);
            RevitModelManager.Setup(m => m.Document).Returns(Document.Object);

            var container = new CompositionContainer();
            container.ComposeExportedValue(Creation.Object);
            container.ComposeExportedValue(GeometryCreation.Object);
            container.ComposeExportedValue(new Mock<IBooleanOperationsUtils>().Object);
            container.ComposeExportedValue(RevitModelManager.Object);
            MefContainer.Container = container;
        }

        /// <summary>
        /// A component instance of the type, standing for the element (added to the document and the model).
        /// </summary>
        internal ModelInstance AddInstance(ComponentType type, Mock<IElement> element)
        {
            var id = new Mock<IElementId>();
            id.Setup(i => i.IntegerValue).Returns(m_nextId);
            m_elements[m_nextId++] = element.Object;
            element.Setup(e => e.Id).Returns(id.Object);
            element.Setup(e => e.Document).Returns(Document.Object);
            var instance = new ModelInstance { ComponentDef = new ComponentDefine { TypeId = type }, Instance = element.Object };
            Instances.Add(instance);
            return instance;
        }

        /// <summary>
        /// An element whose geometry is the one solid.
        /// </summary>
        internal static Mock<T> ElementOf<T>(ISolid solid) where T : class, IElement
        {
            var element = new Mock<T>();
            var geometry = new Mock<IGeometryElement>();
            geometry.Setup(g => g.GetEnumerator()).Returns(() => new List<IGeometryObject> { solid }.GetEnumerator());
            element.Setup(e => e.get_Geometry(It.IsAny<IOptions>())).Returns(geometry.Object);
            return element;
        }

        /// <summary>
        /// An axis-aligned box: six planar faces (each with its outward normal, area and a triangle
        /// centred on it), its vertical edges and its volume.
        /// </summary>
        internal static ISolid Box(XYZ min, XYZ max)
        {
            var size = max - min;
            var centre = (min + max) / 2.0;
            var faces = new List<IFace>
            {
                Face(new XYZ(1, 0, 0), new XYZ(max.X, centre.Y, centre.Z), size.Y * size.Z),
                Face(new XYZ(-1, 0, 0), new XYZ(min.X, centre.Y, centre.Z), size.Y * size.Z),
                Face(new XYZ(0, 1, 0), new XYZ(centre.X, max.Y, centre.Z), size.X * size.Z),
                Face(new XYZ(0, -1, 0), new XYZ(centre.X, min.Y, centre.Z), size.X * size.Z),
                Face(new XYZ(0, 0, 1), new XYZ(centre.X, centre.Y, max.Z), size.X * size.Y),
                Face(new XYZ(0, 0, -1), new XYZ(centre.X, centre.Y, min.Z), size.X * size.Y),
            };
            var faceArray = new Mock<IFaceArray>();
            faceArray.Setup(f => f.GetEnumerator()).Returns(() => faces.GetEnumerator());
            faceArray.Setup(f => f.Size).Returns(faces.Count);
            faceArray.Setup(f => f.get_Item(It.IsAny<int>())).Returns((int i) => faces[i]);
            var edges = new List<IEdge>();
            foreach (var corner in new[] { min, new XYZ(max.X, min.Y, min.Z), new XYZ(max.X, max.Y, min.Z), new XYZ(min.X, max.Y, min.Z) })
            {
                var edge = new Mock<IEdge>();
                var curve = Line(corner, new XYZ(corner.X, corner.Y, max.Z));
                edge.Setup(e => e.AsCurve()).Returns(curve);
                edges.Add(edge.Object);
            }
            var edgeArray = new Mock<IEdgeArray>();
            edgeArray.Setup(e => e.GetEnumerator()).Returns(() => edges.GetEnumerator());
            edgeArray.As<IEnumerable>().Setup(e => e.GetEnumerator()).Returns(() => ((IEnumerable)edges).GetEnumerator());
            var solid = new Mock<ISolid>();
            solid.Setup(s => s.Faces).Returns(faceArray.Object);
            solid.Setup(s => s.Edges).Returns(edgeArray.Object);
            solid.Setup(s => s.Volume).Returns(size.X * size.Y * size.Z);
            solid.Setup(s => s.Clone()).Returns(() => Box(min, max));
            return solid.Object;
        }

        internal static IPlanarFace Face(XYZ normal, XYZ centre, double area)
        {
            var face = new Mock<IPlanarFace>();
            face.Setup(f => f.Normal).Returns(normal);
            face.Setup(f => f.Origin).Returns(centre);
            face.Setup(f => f.Area).Returns(area);
            // One triangle whose centroid is the face centre.
            var u = Math.Abs(normal.Z) > 0.5 ? XYZ.BasisX : XYZ.BasisZ;
            var v = normal.CrossProduct(u);
            var triangle = new Mock<IMeshTriangle>();
            triangle.Setup(t => t.get_Vertex(0)).Returns(centre + u);
            triangle.Setup(t => t.get_Vertex(1)).Returns(centre + v);
            triangle.Setup(t => t.get_Vertex(2)).Returns(centre - u - v);
            var mesh = new Mock<IMesh>();
            mesh.Setup(m => m.NumTriangles).Returns(1);
            mesh.Setup(m => m.get_Triangle(0)).Returns(triangle.Object);
            face.Setup(f => f.Triangulate()).Returns(mesh.Object);
            return face.Object;
        }

        internal static ILine Line(XYZ start, XYZ end)
        {
            var line = new Mock<ILine>();
            line.Setup(l => l.GetEndPoint(0)).Returns(start);
            line.Setup(l => l.GetEndPoint(1)).Returns(end);
            line.Setup(l => l.Direction).Returns((end - start).Normalize());
            line.Setup(l => l.Length).Returns(start.DistanceTo(end));
            line.Setup(l => l.CreateTransformed(It.IsAny<ITransform>())).Returns((ITransform t) => Line(t.OfPoint(start), t.OfPoint(end)));
            return line.Object;
        }

        internal static ITransform Translation(XYZ vector)
        {
            var transform = new Mock<ITransform>();
            transform.Setup(t => t.Origin).Returns(vector);
            transform.Setup(t => t.OfPoint(It.IsAny<XYZ>())).Returns((XYZ p) => p + vector);
            return transform.Object;
        }

        /// <summary>
        /// The extrusion of a loop whose bounding box is the profile (the walls and areas of these
        /// tests are rectangles), along +Z or -Z.
        /// </summary>
        private static ISolid Extrude(ICurveLoop loop, XYZ direction, double distance)
        {
            var points = loop.Select(c => c.GetEndPoint(0)).ToList();
            var z = points[0].Z;
            var min = new XYZ(points.Min(p => p.X), points.Min(p => p.Y), direction.Z > 0 ? z : z - distance);
            var max = new XYZ(points.Max(p => p.X), points.Max(p => p.Y), direction.Z > 0 ? z + distance : z);
            return Box(min, max);
        }

        /// <summary>
        /// A loop of straight curves.
        /// </summary>
        internal sealed class CurveLoop : ICurveLoop
        {
            private readonly List<ICurve> m_curves;

            internal CurveLoop(IEnumerable<ICurve> curves)
            {
                m_curves = curves.ToList();
            }

            public IEnumerator<ICurve> GetEnumerator()
            {
                return m_curves.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Append(ICurve p0)
            {
                m_curves.Add(p0);
            }

            public double GetExactLength()
            {
                return m_curves.Sum(c => c.GetEndPoint(0).DistanceTo(c.GetEndPoint(1)));
            }

            public IPlane GetPlane()
            {
                throw new NotSupportedException();
            }

            public double GetRectangularHeight(IPlane p0)
            {
                throw new NotSupportedException();
            }

            public double GetRectangularWidth(IPlane p0)
            {
                throw new NotSupportedException();
            }

            public bool HasPlane()
            {
                return false;
            }

            public bool IsCounterclockwise(XYZ p0)
            {
                var sum = XYZ.Zero;
                foreach (var curve in m_curves)
                {
                    sum = sum + curve.GetEndPoint(0).CrossProduct(curve.GetEndPoint(1));
                }
                return sum.DotProduct(p0) > 0.0;
            }

            public bool IsOpen()
            {
                return false;
            }

            public bool IsRectangular(IPlane p0)
            {
                throw new NotSupportedException();
            }

            public void Flip()
            {
                var reversed = m_curves.Select(c => (ICurve)Line(c.GetEndPoint(1), c.GetEndPoint(0))).Reverse().ToList();
                m_curves.Clear();
                m_curves.AddRange(reversed);
            }

            public void Dispose()
            {
            }
        }
    }
}
