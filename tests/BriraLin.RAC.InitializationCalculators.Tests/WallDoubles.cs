using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ExternalWallManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.ExteriorWallDatas;
using BriraLin.RAC.Geometry.Geometry;
using BriraLin.RAC.InitializationCalculators;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using Moq;

namespace BriraLin.RAC.InitializationCalculators.Tests
{
    /// <summary>
    /// The initialization calculator factory as the engine (009) declares it.
    /// </summary>
    [Export(typeof(IInitializationCalculatorFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class InitializationCalculatorFactory : BaseFactoryWithCache<IInitializationCalculator>, IInitializationCalculatorFactory
    {
    }

    /// <summary>
    /// A model of one wall for the calculators: the calculators (010) and the geometry (008) composed by
    /// MEF with the factory, over doubles of the Revit wrappers (an axis-aligned box wall with planar
    /// faces) and of the engine's calculation manager, project information and exterior-wall search.
    /// </summary>
    internal sealed class WallDoubles
    {
        internal readonly Mock<ICalculationManager> CalculationManager = new Mock<ICalculationManager>();
        internal readonly Mock<IProjInfoValueManager> ProjectInfo = new Mock<IProjInfoValueManager>();
        internal readonly Dictionary<Layer, WallExtraDataOneLayer> ExteriorWalls = new Dictionary<Layer, WallExtraDataOneLayer>();
        internal readonly IInitializationCalculatorFactory Factory;
        private readonly List<ModelInstance> m_instances = new List<ModelInstance>();
        private readonly Mock<IDocument> m_document = new Mock<IDocument>();
        private readonly Dictionary<int, IElement> m_elements = new Dictionary<int, IElement>();

        internal WallDoubles()
        {
            var creation = new Mock<ICreationApplication>();
            creation.Setup(c => c.NewOptions()).Returns(new Mock<IOptions>().Object);
            creation.Setup(c => c.ShortCurveTolerance).Returns(1.0e-3);
            creation.Setup(c => c.NewLineBound(It.IsAny<XYZ>(), It.IsAny<XYZ>())).Returns((XYZ a, XYZ b) => Line(a, b));
            creation.Setup(c => c.NewCurveLoop(It.IsAny<IList<ICurve>>())).Returns((IList<ICurve> curves) => new CurveLoop(curves));
            creation.Setup(c => c.NewTransformTranslation(It.IsAny<XYZ>())).Returns((XYZ v) => Translation(v));
            creation.Setup(c => c.Create(It.IsAny<IDocument>(), It.IsAny<ISolid>())).Returns(new Mock<IFreeFormElement>().Object);
            var geometryCreation = new Mock<IGeometryCreationUtilities>();
            geometryCreation.Setup(g => g.CreateExtrusionGeometry(It.IsAny<IList<ICurveLoop>>(), It.IsAny<XYZ>(), It.IsAny<double>()))
                .Returns((IList<ICurveLoop> loops, XYZ direction, double distance) => Extrude(loops[0], direction, distance));
            var feet = new Mock<IFeetUtils>();
            feet.Setup(f => f.ToMm(It.IsAny<double>(), It.IsAny<int>())).Returns((double v, int d) => Math.Round(v * 304.8, d));
            feet.Setup(f => f.ToMm2(It.IsAny<double>(), It.IsAny<int>())).Returns((double v, int d) => Math.Round(v * 304.8 * 304.8, d));

            m_document.Setup(d => d.GetElement(It.IsAny<IElementId>())).Returns((IElementId id) => m_elements[id.IntegerValue]);
            var model = new Mock<IRevitModel>();
            var components = new Mock<IModelComponentManager>();
            components.Setup(m => m.GetComponentInstance(It.IsAny<Guid>())).Returns((Guid id) => m_instances.FirstOrDefault(i => i.Id == id));
            components.Setup(m => m.GetAllComponentInstances()).Returns(() => m_instances);
            model.Setup(m => m.ModelComponentManager).Returns(components.Object);
            model.Setup(m => m.ProjInfoMgr).Returns(ProjectInfo.Object);
            var exterior = new Mock<IExternalWallsWithLayersManager>();
            exterior.Setup(e => e.ExternalWallInfo).Returns(ExteriorWalls);
            model.Setup(m => m.ExternalWallsWithLayersManager).Returns(exterior.Object);
            var modelManager = new Mock<IRevitModelManager>();
            modelManager.Setup(m => m.CurrentModel).Returns(model.Object);
            modelManager.Setup(m => m.Document).Returns(m_document.Object);

            var catalog = new AggregateCatalog(
                new AssemblyCatalog(typeof(BaseCalculator).Assembly),
                new TypeCatalog(typeof(GeometryManager), typeof(InitializationCalculatorFactory)));
            var container = new CompositionContainer(catalog);
            container.ComposeExportedValue(creation.Object);
            container.ComposeExportedValue(geometryCreation.Object);
            container.ComposeExportedValue(new Mock<IBooleanOperationsUtils>().Object);
            container.ComposeExportedValue(new Mock<ISolidUtils>().Object);
            container.ComposeExportedValue(new Mock<IParameterCalculatorFactory>().Object);
            container.ComposeExportedValue(feet.Object);
            container.ComposeExportedValue(modelManager.Object);
            container.ComposeExportedValue(CalculationManager.Object);
            MefContainer.Container = container;
            Factory = container.GetExportedValue<IInitializationCalculatorFactory>();
        }

        /// <summary>
        /// A basic wall 10 ft long along X, 0.5 ft thick, 3 ft high, its exterior towards +Y, on a level at Z 0.
        /// </summary>
        internal ModelInstance AddWall()
        {
            var wall = new Mock<IWall>();
            var geometry = new Mock<IGeometryElement>();
            var solid = Box(new XYZ(0, -0.25, 0), new XYZ(10, 0.25, 3));
            geometry.Setup(g => g.GetEnumerator()).Returns(() => new List<IGeometryObject> { solid }.GetEnumerator());
            wall.Setup(e => e.get_Geometry(It.IsAny<IOptions>())).Returns(geometry.Object);
            var location = new Mock<ILocationCurve>();
            location.Setup(l => l.Curve).Returns(Line(new XYZ(0, 0, 0), new XYZ(10, 0, 0)));
            wall.Setup(w => w.Location).Returns(location.Object);
            wall.Setup(w => w.Orientation).Returns(new XYZ(0, 1, 0));
            wall.Setup(w => w.Width).Returns(0.5);
            var wallType = new Mock<IWallType>();
            wallType.Setup(t => t.Kind).Returns(WallKind.Basic);
            wall.Setup(w => w.WallType).Returns(wallType.Object);
            var baseOffset = new Mock<IParameter>();
            baseOffset.Setup(p => p.AsDouble()).Returns(0.0);
            wall.Setup(w => w.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET)).Returns(baseOffset.Object);
            var level = new Mock<ILevel>();
            level.Setup(l => l.Elevation).Returns(0.0);
            wall.Setup(w => w.LevelId).Returns(AddElement(level.As<IElement>()));
            var id = AddElement(wall.As<IElement>());
            wall.Setup(e => e.Id).Returns(id);
            wall.Setup(e => e.Document).Returns(m_document.Object);
            var instance = new ModelInstance { ComponentDef = new ComponentDefine { TypeId = ComponentType.Qiang }, Instance = wall.Object };
            m_instances.Add(instance);
            return instance;
        }

        private IElementId AddElement(Mock<IElement> element)
        {
            var id = new Mock<IElementId>();
            var number = m_elements.Count + 1;
            id.Setup(i => i.IntegerValue).Returns(number);
            m_elements[number] = element.Object;
            return id.Object;
        }

        /// <summary>
        /// The exterior-wall search of a level found the wall.
        /// </summary>
        internal void MarkExterior(ModelInstance wall)
        {
            var layer = new WallExtraDataOneLayer();
            layer.WallData.Add(new WallExtraData { WallInstance = wall });
            ExteriorWalls[new Layer { Id = Guid.NewGuid() }] = layer;
        }

        /// <summary>
        /// An axis-aligned box: six planar faces (each with its outward normal, origin at its centre and area), its
        /// vertical edges and its volume.
        /// </summary>
        private static ISolid Box(XYZ min, XYZ max)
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
            edgeArray.Setup(e => e.GetEnumerator()).Returns(() => ((IEnumerable)edges).GetEnumerator());
            var solid = new Mock<ISolid>();
            solid.Setup(s => s.Faces).Returns(faceArray.Object);
            solid.Setup(s => s.Edges).Returns(edgeArray.Object);
            solid.Setup(s => s.Volume).Returns(size.X * size.Y * size.Z);
            solid.Setup(s => s.Clone()).Returns(() => Box(min, max));
            return solid.Object;
        }

        private static IPlanarFace Face(XYZ normal, XYZ centre, double area)
        {
            var face = new Mock<IPlanarFace>();
            face.Setup(f => f.Normal).Returns(normal);
            face.Setup(f => f.Origin).Returns(centre);
            face.Setup(f => f.Area).Returns(area);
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
            face.Setup(f => f.GetEdgesAsCurveLoops()).Returns(new List<ICurveLoop>());
            return face.Object;
        }

        private static ITransform Translation(XYZ vector)
        {
            var transform = new Mock<ITransform>();
            transform.Setup(t => t.Origin).Returns(vector);
            transform.Setup(t => t.OfPoint(It.IsAny<XYZ>())).Returns((XYZ p) => p + vector);
            return transform.Object;
        }

        /// <summary>
        /// The extrusion of a loop whose bounding box is the profile (the wall is a rectangle in plan), along +Z or -Z.
        /// </summary>
        private static ISolid Extrude(ICurveLoop loop, XYZ direction, double distance)
        {
            var points = loop.Select(c => c.GetEndPoint(0)).ToList();
            var z = points[0].Z;
            var min = new XYZ(points.Min(p => p.X), points.Min(p => p.Y), direction.Z > 0 ? z : z - distance);
            var max = new XYZ(points.Max(p => p.X), points.Max(p => p.Y), direction.Z > 0 ? z + distance : z);
            return Box(min, max);
        }

        private static ILine Line(XYZ start, XYZ end)
        {
            var line = new Mock<ILine>();
            line.Setup(l => l.GetEndPoint(0)).Returns(start);
            line.Setup(l => l.GetEndPoint(1)).Returns(end);
            line.Setup(l => l.Direction).Returns((end - start).Normalize());
            line.Setup(l => l.Length).Returns(start.DistanceTo(end));
            line.Setup(l => l.CreateTransformed(It.IsAny<ITransform>())).Returns((ITransform t) => Line(t.OfPoint(start), t.OfPoint(end)));
            return line.Object;
        }

        /// <summary>
        /// A loop of straight curves.
        /// </summary>
        private sealed class CurveLoop : ICurveLoop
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
                return true;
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
                m_curves.Reverse();
            }

            public void Dispose()
            {
            }
        }
    }
}
