/*
 * Opens a model text as a project of the add-in for tests. The constructor writes the text to a
 * temporary XML file and opens it. It then installs a fresh global MefContainer.Container, creates
 * the project model through IRevitModelManager and adds one storey per level. Dispose clears that
 * global container and deletes the file. Map, Element and Change let tests register elements as
 * components, find elements and edit the document inside a transaction.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Impl.CalculateEngine;
using BriraLin.RvtWrapper.Core.DB;

// The projects share the add-in's one MEF container: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BriraLin.RAC.UserInterfaces.Creators.Tests
{
    /// <summary>
    /// A stand-in model opened as the add-in's project: 009's model manager (composed over 009 and
    /// the wrappers) makes its project model, whose storeys are the model's levels.
    /// </summary>
    internal sealed class StandInProject : IDisposable
    {
        /// <summary>
        /// The parts of the 020 wrappers: of its types, those that load here (once the add-in's start has
        /// met its WPF-typed ones, reading the whole assembly fails).
        /// </summary>
        public static readonly CompositionContainer Wrappers = new CompositionContainer(new TypeCatalog(
            Types(typeof(BriraLin.RvtWrapper.DB.Element).Assembly).Where(t => t.GetCustomAttributes(typeof(System.ComponentModel.Composition.ExportAttribute), false).Length > 0)));

        /// <summary>
        /// Returns every type of the assembly or, when some cannot be loaded, only the loaded ones;
        /// the null entries of ReflectionTypeLoadException.Types are the types that failed.
        /// </summary>
        private static Type[] Types(System.Reflection.Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null).ToArray();
            }
        }

        /// <summary>
        /// A fresh GUID name per instance keeps projects from sharing or overwriting one file.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public StandInProject(string model)
        {
            File.WriteAllText(path, model);
            Application = new Autodesk.Revit.ApplicationServices.Application();
            Document = Application.OpenDocumentFile(path);
            var wrappers = typeof(BriraLin.RvtWrapper.DB.Document).Assembly;
            // The global container has to be set before the model manager is fetched from it
            // below; it joins the calculation engine's whole assembly with three wrapper types,
            // the first looked up by its name.
            MefContainer.Container = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(CalculationManager).Assembly),
                new TypeCatalog(wrappers.GetType("BriraLin.RvtWrapper.Creation.CreationApplication"),
                    typeof(BriraLin.RvtWrapper.Utilities.GeometryCreationUtilities), typeof(BriraLin.RvtWrapper.Utilities.FeetUtils))));
            Models = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            Wrapped = new BriraLin.RvtWrapper.DB.Document(Document);
            Models.CheckRevitModelOrCreate(Wrapped);
            Model = Models.ActiveRevitModel;
            Model.Id = Guid.NewGuid();
            // Levels are sorted by elevation so each storey's height is the gap to the next level;
            // the top storey has no next level and gets 3000 mm expressed in feet. With 1F at 0
            // and 2F at 3000 mm, both storeys end up 3000 mm high.
            var levels = new FilteredElementCollector(Document).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).ToList();
            for (int i = 0; i < levels.Count; i++)
            {
                double height = i + 1 < levels.Count ? levels[i + 1].Elevation - levels[i].Elevation : 3000 / 304.8;
                // RvtId holds the level's integer id as text; Map finds a storey by comparing it
                // with an element's LevelId in the same form.
                Model.ProjLayerMgr.Layers.Add(new Layer { Id = Guid.NewGuid(), Name = levels[i].Name, RvtId = levels[i].Id.IntegerValue.ToString(), Level = levels[i].Elevation, Height = height });
            }
            UIApplication = new UIApplication(Application);
        }

        public Autodesk.Revit.ApplicationServices.Application Application { get; private set; }

        public Document Document { get; private set; }

        public IDocument Wrapped { get; private set; }

        public IRevitModelManager Models { get; private set; }

        public IRevitModel Model { get; private set; }

        public UIApplication UIApplication { get; private set; }

        public Layer Storey(string name)
        {
            return Model.ProjLayerMgr.Layers.Single(l => l.Name == name);
        }

        /// <summary>
        /// Single throws unless exactly one element of type T passes the filter; a null filter
        /// accepts every element.
        /// </summary>
        public T Element<T>(Func<T, bool> which = null) where T : Element
        {
            return new FilteredElementCollector(Document).OfClass(typeof(T)).Cast<T>().Single(e => which == null || which(e));
        }

        /// <summary>The element made the project's component of the type, on its level's storey.</summary>
        public ModelInstance Map(Element element, ComponentType type, string name)
        {
            var components = Model.ModelComponentManager;
            // First throws if no storey was made for the element's level.
            Layer storey = Model.ProjLayerMgr.Layers.First(l => l.RvtId == element.LevelId.IntegerValue.ToString());
            // An existing define with this name on the storey is reused, otherwise one is created;
            // it is added only when the manager does not already hold it by id.
            var define = components.GetComponentDefine(storey.Id, name) ?? components.CreateComponentDefine(name, storey.Id, type);
            if (components.GetComponentDefine(define.Id) == null)
            {
                components.AddComponentDefine(define);
            }
            var instance = components.CreateComponentInstance(element.UniqueId, define);
            components.AddComponentInstance(instance);
            return instance;
        }

        /// <summary>
        /// Runs change inside a transaction called name; if change throws, Commit is not reached
        /// and the transaction is disposed uncommitted.
        /// </summary>
        public void Change(string name, Action change)
        {
            using (var transaction = new Transaction(Document, name))
            {
                transaction.Start();
                change();
                transaction.Commit();
            }
        }

        public void Dispose()
        {
            // Clearing the global container ends this project's use of it, since the container
            // outlives the instance.
            MefContainer.Container = null;
            File.Delete(path);
        }
    }
}
