/*
 * Opens the given XML model as a document and lets each test map elements to components and run
 * one deduction handler on them. The constructor writes the model to a temporary file, opens and
 * wraps it, fills the static MEF container, and creates the project model for the document. Map
 * must run before Calculate so the handler can see the components it deducts, and Dispose clears
 * the container and deletes the file.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Impl.CalculateEngine;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.Tests
{
    /// <summary>
    /// A stand-in document of the model given, seen through the wrappers (020) as the project model of 009,
    /// and the real deduction factory over this part's calculators: handlers asked as the engine asks.
    /// </summary>
    public abstract class HandlerModel : IDisposable
    {
        private readonly string _path = Path.Combine(Path.GetTempPath(), "joined-" + Guid.NewGuid().ToString("N") + ".xml");
        private readonly IDocument _document;
        private readonly IRevitModelManager _models;
        private readonly IDeductionCalculatorFactory _factory;

        protected HandlerModel(string model)
        {
            File.WriteAllText(_path, model);
            _document = new BriraLin.RvtWrapper.DB.Document(new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(_path));
            var wrappers = typeof(BriraLin.RvtWrapper.DB.Document).Assembly;
            // The container is static, so it serves whichever model was set up last until Dispose
            // clears it.
            MefContainer.Container = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(CalculationManager).Assembly),
                new AssemblyCatalog(typeof(AbstractInstanceCalculator).Assembly),
                new TypeCatalog(wrappers.GetType("BriraLin.RvtWrapper.Creation.CreationApplication"),
                    typeof(BriraLin.RvtWrapper.Utilities.GeometryCreationUtilities), typeof(BriraLin.RvtWrapper.Utilities.FeetUtils),
                    typeof(BriraLin.RvtWrapper.Utilities.BooleanOperationsUtils), typeof(BriraLin.RvtWrapper.Utilities.SolidUtils))));
            _models = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            // This creates the project model for the document, which Map later reads through
            // CurrentModel.
            _models.CheckRevitModelOrCreate(_document);
            _factory = MefContainer.Container.GetExportedValue<IDeductionCalculatorFactory>();
        }

        public void Dispose()
        {
            MefContainer.Container = null;
            File.Delete(_path);
        }

        /// <summary>The element of the mark mapped to a component of the type.</summary>
        protected ModelInstance Map(string mark, ComponentType type)
        {
            // Single throws unless exactly one element carries the mark, so marks must be unique
            // within a model.
            var element = _document.GetAllElements().Single(e => e.get_Parameter(BuiltInParameter.ALL_MODEL_MARK) != null
                && e.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString() == mark);
            var components = _models.CurrentModel.ModelComponentManager;
            // The instance is tied to the element by its UniqueId and has to be added to the
            // manager before handlers can find it.
            var instance = components.CreateComponentInstance(element.UniqueId, components.CreateComponentDefine(element.Name, Guid.Empty, type));
            components.AddComponentInstance(instance);
            return instance;
        }

        protected InterResult Calculate(ComponentType type, string code, ModelInstance instance, double value)
        {
            // The options carry only the instance, and value is the quantity before deduction that
            // the handler reduces.
            return _factory.GetProduct(type, code).Calculate(new CalculatorOptions { ModelInstance = instance }, value);
        }

    }
}
