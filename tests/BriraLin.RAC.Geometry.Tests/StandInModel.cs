/*
 * Writes the given model text to a temporary file of its own, opens that file as a document
 * through the wrappers, and composes a MEF container from the calculation assembly, the geometry
 * manager and a set of wrapper utility types, storing it in the static MefContainer.Container. The
 * project-model manager is taken from that container and handed the document before any Map call.
 * Map then finds one element by mark or name and adds a component define and instance for it to
 * the current project model. Geometries resolves from the shared container on every read, so it
 * works only between construction and Dispose, which clears the container and deletes the file.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry.Geometry;
using BriraLin.RAC.Impl.CalculateEngine;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Tests
{
    /// <summary>
    /// A model of the Revit stand-in seen through the wrappers, with 009's project model of it, the geometry manager
    /// (008) and the wrappers' services (020) composed by MEF (lengths in the model's feet, checked in mm).
    /// </summary>
    internal sealed class StandInModel : IDisposable
    {
        /// <summary>
        /// Feet per millimetre, since a foot is 304.8 mm: multiply mm by it to get feet and divide
        /// feet by it to get mm, so 6000 mm is about 19.685 ft.
        /// </summary>
        internal const double Mm = 1.0 / 304.8;

        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each instance writes its model to
        /// a file name no other instance uses.
        /// </summary>
        private readonly string _path = Path.Combine(Path.GetTempPath(), "geometry-" + Guid.NewGuid().ToString("N") + ".xml");

        internal StandInModel(string model)
        {
            File.WriteAllText(_path, model);
            Document = new BriraLin.RvtWrapper.DB.Document(new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(_path));
            var wrappers = typeof(BriraLin.RvtWrapper.DB.Document).Assembly;
            MefContainer.Container = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(CalculationManager).Assembly),
                new TypeCatalog(typeof(GeometryManager)),
                new TypeCatalog(wrappers.GetType("BriraLin.RvtWrapper.Creation.CreationApplication"),
                    typeof(BriraLin.RvtWrapper.Utilities.GeometryCreationUtilities), typeof(BriraLin.RvtWrapper.Utilities.FeetUtils),
                    typeof(BriraLin.RvtWrapper.Utilities.BooleanOperationsUtils), typeof(BriraLin.RvtWrapper.Utilities.SolidUtils))));
            Models = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            Models.CheckRevitModelOrCreate(Document);
        }

        internal IDocument Document { get; private set; }

        internal IRevitModelManager Models { get; private set; }

        internal IGeometryManager Geometries
        {
            get { return MefContainer.Container.GetExportedValue<IGeometryManager>(); }
        }

        /// <summary>
        /// The element of the mark (or name) as a component of the type in the project model.
        /// </summary>
        internal ModelInstance Map(string mark, ComponentType type)
        {
            // The condition groups as (mark present and equal) or (name equal). Single throws when
            // no element or more than one matches, so each mark or name passed must pick out
            // exactly one element.
            var element = Document.GetAllElements().Single(e => e.get_Parameter(BuiltInParameter.ALL_MODEL_MARK) != null
                && e.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString() == mark || e.Name == mark);
            var components = Models.CurrentModel.ModelComponentManager;
            var instance = components.CreateComponentInstance(element.UniqueId, components.CreateComponentDefine(element.Name, Guid.Empty, type));
            components.AddComponentInstance(instance);
            return instance;
        }

        public void Dispose()
        {
            // Container is static, so clearing it ends what Geometries can resolve; a second
            // StandInModel built while this one lives would have replaced the container for both.
            MefContainer.Container = null;
            File.Delete(_path);
        }
    }
}
