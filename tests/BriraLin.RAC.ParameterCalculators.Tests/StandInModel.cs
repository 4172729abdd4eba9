/*
 * Opens a model file with the Autodesk.Revit API and presents its elements through the wrapper
 * interfaces as Fake doubles, so calculators can read levels, bounding boxes, solids, planar faces
 * and edge loops. Component opens the file, finds the element with the given mark and wraps it.
 * Every wrapped member reads the Revit object when it is called. Wrap keeps one double per element
 * id, so within one model the same element always yields the same reference. Component also
 * replaces the process-wide MefContainer.Container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using Rvt = Autodesk.Revit.DB;

namespace BriraLin.RAC.ParameterCalculators.Tests
{
    /// <summary>
    /// A model file of the Revit stand-in seen through the 021 wrapper interfaces (020's wrappers do
    /// not build in main yet): elements with their level, document and bounding box; their solid with
    /// its planar faces, normals, areas and edge loops.
    /// </summary>
    internal class StandInModel
    {
        /// <summary>
        /// Every wrapper reads this document lazily, so it has to stay open for as long as the
        /// component is in use.
        /// </summary>
        private readonly Rvt.Document _document;
        /// <summary>
        /// Keyed by the element id's integer; Fake's Equals compares references, so reusing one
        /// double per element keeps equality between lookups.
        /// </summary>
        private readonly IDictionary<int, IElement> _elements = new Dictionary<int, IElement>();
        /// <summary>
        /// A single document double, shared by the get_Document of every wrapped element.
        /// </summary>
        private readonly IDocument _wrappedDocument;

        private StandInModel(string file)
        {
            // The file is resolved under TestData beside the test assembly, so it has to be copied
            // to the output folder.
            var path = Path.Combine(Path.GetDirectoryName(typeof(StandInModel).Assembly.Location), "TestData", file);
            _document = new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(path);
            // GetAllElements wraps every element that is not an element type; GetElement rebuilds
            // a Rvt.ElementId from the wrapper id's integer and wraps the element it finds.
            _wrappedDocument = Fake<IDocument>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["GetAllElements"] = a => (ICollection<IElement>)new Rvt.FilteredElementCollector(_document).WhereElementIsNotElementType().Select(Wrap).ToList(),
                ["GetElement"] = a => Wrap(_document.GetElement(new Rvt.ElementId(((IElementId)a[0]).IntegerValue))),
            });
        }

        /// <summary>The component of the element whose mark is given, in the test model file.</summary>
        public static ModelInstance Component(string file, string mark)
        {
            // The new container exports only an ICreationApplication whose NewOptions answers
            // null, and it replaces whatever container an earlier test set.
            var container = new CompositionContainer();
            container.ComposeExportedValue(Fake<ICreationApplication>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["NewOptions"] = a => null,
            }));
            MefContainer.Container = container;
            var model = new StandInModel(file);
            // First throws if no element carries the mark; the null-conditional call skips
            // elements that have no mark parameter.
            var element = new Rvt.FilteredElementCollector(model._document).WhereElementIsNotElementType()
                .First(e => e.get_Parameter(Rvt.BuiltInParameter.ALL_MODEL_MARK)?.AsString() == mark);
            // Each call opens the file anew, so two calls give instances over different documents
            // and different wrapper caches.
            return new ModelInstance { Instance = model.Wrap(element) };
        }

        private IElement Wrap(Rvt.Element element)
        {
            IElement wrapped;
            // A null element gives null, and an id already cached gives its existing double.
            if (element == null || _elements.TryGetValue(element.Id.IntegerValue, out wrapped))
            {
                return element == null ? null : _elements[element.Id.IntegerValue];
            }
            var members = new Dictionary<string, Func<object[], object>>
            {
                ["get_Document"] = a => _wrappedDocument,
                ["get_LevelId"] = a => Id(element.LevelId),
                ["get_BoundingBox"] = a => Box(element.get_BoundingBox(null)),
                ["get_Geometry"] = a => Geometry(element),
            };
            // A level gets a Fake<ILevel> with an added get_Elevation, so code can cast it to
            // ILevel; every other element gets a plain IElement.
            var level = element as Rvt.Level;
            if (level != null)
            {
                members["get_Elevation"] = a => level.Elevation;
                wrapped = Fake<ILevel>.Of(members);
            }
            else
            {
                wrapped = Fake<IElement>.Of(members);
            }
            // The double is cached before it is returned; its members capture element, so they
            // read the Revit values afresh on every call.
            _elements[element.Id.IntegerValue] = wrapped;
            return wrapped;
        }

        private static IElementId Id(Rvt.ElementId id)
        {
            // A null id and a negative integer value, as with an invalid id, both give null, so an
            // element without a level reports a null LevelId.
            return id == null || id.IntegerValue < 0 ? null : Fake<IElementId>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_IntegerValue"] = a => id.IntegerValue,
            });
        }

        private static XYZ Point(Rvt.XYZ p)
        {
            // The coordinates are copied without any unit conversion.
            return new XYZ(p.X, p.Y, p.Z);
        }

        private static IBoundingBoxXYZ Box(Rvt.BoundingBoxXYZ box)
        {
            // A null box gives null rather than a double with no points.
            return box == null ? null : Fake<IBoundingBoxXYZ>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_Min"] = a => Point(box.Min),
                ["get_Max"] = a => Point(box.Max),
            });
        }

        private static IGeometryElement Geometry(Rvt.Element element)
        {
            // Only the Solid objects of the geometry are kept; they are rebuilt on every
            // get_Geometry call, using default Options.
            var solids = element.get_Geometry(new Rvt.Options()).OfType<Rvt.Solid>().Select(Solid).Cast<IGeometryObject>().ToList();
            return Fake<IGeometryElement>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["GetEnumerator"] = a => solids.GetEnumerator(),
            });
        }

        private static ISolid Solid(Rvt.Solid solid)
        {
            // The faces are wrapped once per solid, and every enumeration hands out that same
            // list.
            var faces = solid.Faces.Cast<Rvt.Face>().Select(Face).ToList();
            var faceArray = Fake<IFaceArray>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["GetEnumerator"] = a => faces.GetEnumerator(),
            });
            return Fake<ISolid>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_Volume"] = a => solid.Volume,
                ["get_Faces"] = a => faceArray,
            });
        }

        private static IFace Face(Rvt.Face face)
        {
            // The loops and their curves are built up front; each curve answers only Tessellate,
            // returning its points copied through Point.
            var loops = face.GetEdgesAsCurveLoops().Select(loop =>
            {
                var curves = loop.Select(curve => Fake<ICurve>.Of(new Dictionary<string, Func<object[], object>>
                {
                    ["Tessellate"] = a => (IList<XYZ>)curve.Tessellate().Select(Point).ToList(),
                })).ToList();
                return Fake<ICurveLoop>.Of(new Dictionary<string, Func<object[], object>>
                {
                    ["GetEnumerator"] = a => curves.GetEnumerator(),
                });
            }).ToList();
            // Every face is offered as IPlanarFace, and get_Normal casts to Rvt.PlanarFace when it
            // is read, so the normal is available only for planar faces.
            return Fake<IPlanarFace>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_Area"] = a => face.Area,
                ["get_Normal"] = a => Point(((Rvt.PlanarFace)face).FaceNormal),
                ["GetEdgesAsCurveLoops"] = a => (IList<ICurveLoop>)loops,
            });
        }
    }
}
