/*
 * Exposes a Revit document opened from the TestData folder through the wrapper interfaces. Each
 * wrapper is built with Fake<T>.Of from a table that maps member names to delegates over the real
 * Revit object; property getters are keyed by their get_ accessor names. Elements are wrapped once
 * per integer id and cached. Every wrapped solid is recorded against its Revit solid, so
 * BooleanOperations can turn wrapped arguments back into Revit solids, run the Revit operation and
 * wrap the result the same way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using Rvt = Autodesk.Revit.DB;

namespace BriraLin.RAC.DeductionCalculators.Tests
{
    /// <summary>
    /// A model of the Revit stand-in seen through the 021 wrapper interfaces (020's wrappers are not
    /// in this branch): elements with ids, names, hosts and their solid; solids with volume and planar faces;
    /// Boolean operations by the stand-in.
    /// </summary>
    internal class StandInModel
    {
        private readonly Rvt.Document _document;
        /// <summary>
        /// Maps each wrapper back to its Revit solid. Wrap(Rvt.Solid) fills it and
        /// ExecuteBooleanOperation reads it, throwing KeyNotFoundException for a solid not wrapped
        /// here.
        /// </summary>
        private readonly IDictionary<ISolid, Rvt.Solid> _solids = new Dictionary<ISolid, Rvt.Solid>();
        /// <summary>
        /// Keyed by ElementId.IntegerValue so each Revit element has a single wrapper.
        /// </summary>
        private readonly IDictionary<int, IElement> _elements = new Dictionary<int, IElement>();

        public StandInModel(string fileName)
        {
            // Resolved next to the test assembly, so the data file must be copied to TestData in
            // the output folder.
            var path = Path.Combine(Path.GetDirectoryName(typeof(StandInModel).Assembly.Location), "TestData", fileName);
            _document = new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(path);
        }

        /// <summary>The element whose mark is given.</summary>
        public IElement Element(string mark)
        {
            // First throws when no instance element carries the mark. Elements without a Mark
            // parameter give null through ?. and are passed over.
            var element = new Rvt.FilteredElementCollector(_document).WhereElementIsNotElementType()
                .First(e => e.get_Parameter(Rvt.BuiltInParameter.ALL_MODEL_MARK)?.AsString() == mark);
            return Wrap(element);
        }

        public IBooleanOperationsUtils BooleanOperations()
        {
            // The operation type is converted by its numeric value, so the wrapper enum and
            // Revit's must number their members alike. The resulting solid is wrapped and
            // registered, so it can feed a further operation.
            return Fake<IBooleanOperationsUtils>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["ExecuteBooleanOperation"] = a => Wrap(Rvt.BooleanOperationsUtils.ExecuteBooleanOperation(
                    _solids[(ISolid)a[0]], _solids[(ISolid)a[1]], (Rvt.BooleanOperationsType)(int)(BooleanOperationsType)a[2])),
            });
        }

        public ICreationApplication Creation()
        {
            return Fake<ICreationApplication>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["NewOptions"] = a => null,
            });
        }

        private IElement Wrap(Rvt.Element element)
        {
            if (element == null)
            {
                return null;
            }
            IElement wrapped;
            // A cache hit keeps identity: the same element always yields the same wrapper,
            // including when reached through a family instance's Host.
            if (_elements.TryGetValue(element.Id.IntegerValue, out wrapped))
            {
                return wrapped;
            }
            var id = Fake<IElementId>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_IntegerValue"] = a => element.Id.IntegerValue,
            });
            var members = new Dictionary<string, Func<object[], object>>
            {
                ["get_Id"] = a => id,
                ["get_Name"] = a => element.Name,
                ["get_Geometry"] = a => Geometry(element),
            };
            var familyInstance = element as Rvt.FamilyInstance;
            if (familyInstance != null)
            {
                members["get_Host"] = a => Wrap(familyInstance.Host);
                wrapped = Fake<IFamilyInstance>.Of(members);
            }
            else
            {
                wrapped = Fake<IElement>.Of(members);
            }
            _elements[element.Id.IntegerValue] = wrapped;
            return wrapped;
        }

        private IGeometryElement Geometry(Rvt.Element element)
        {
            // Re-reads the geometry with default Options on every get_Geometry call and keeps only
            // solids, so each call wraps and registers fresh ISolid objects.
            var solids = element.get_Geometry(new Rvt.Options()).OfType<Rvt.Solid>().Select(Wrap).Cast<IGeometryObject>().ToList();
            return Fake<IGeometryElement>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["GetEnumerator"] = a => solids.GetEnumerator(),
            });
        }

        private ISolid Wrap(Rvt.Solid solid)
        {
            var faces = solid.Faces.Cast<Rvt.Face>().Select(Wrap).ToList();
            var faceArray = Fake<IFaceArray>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["GetEnumerator"] = a => faces.GetEnumerator(),
            });
            var wrapped = Fake<ISolid>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_Volume"] = a => solid.Volume,
                ["get_Faces"] = a => faceArray,
            });
            _solids[wrapped] = solid;
            return wrapped;
        }

        private static IFace Wrap(Rvt.Face face)
        {
            var planar = face as Rvt.PlanarFace;
            var members = new Dictionary<string, Func<object[], object>>
            {
                ["get_Area"] = a => face.Area,
            };
            if (planar == null)
            {
                return Fake<IFace>.Of(members);
            }
            // Non-planar faces expose only Area. Planar ones also expose Normal, copied into the
            // wrapper's XYZ.
            members["get_Normal"] = a => new XYZ(planar.FaceNormal.X, planar.FaceNormal.Y, planar.FaceNormal.Z);
            return Fake<IPlanarFace>.Of(members);
        }
    }
}
