using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using AccessControl;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using BriraLin.RAC.UserInterfaces;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.CalculateAll;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Tests
{
    /// <summary>
    /// The add-in started as the host starts it (AddInStartup.OnStartup on the Revit stand-in, from the test's output
    /// folder, which holds what the add-in's folder holds), its start loading the software data: the measure rights
    /// check refuses but for the test's own grant, held while the add-in runs. A model file opened gets its project model
    /// through the start's document hook (a new project: its storeys are the document's levels, its method templates
    /// its bill template's).
    /// </summary>
    public sealed class TheAddIn : IDisposable
    {
        private readonly AddInStartup startup = new AddInStartup();
        private readonly UIControlledApplication application;
        private readonly IDisposable measureRight = AclService.GrantForTest(AclService.MeasureKey);
        private readonly List<string> files = new List<string>();

        public TheAddIn()
        {
            UIHost.Reset();
            Revit = new Autodesk.Revit.ApplicationServices.Application();
            application = new UIControlledApplication(Revit);
            Host = new UIApplication(Revit);
            startup.OnStartup(application);
            Container = (CompositionContainer)MefContainer.Container;
        }

        public Autodesk.Revit.ApplicationServices.Application Revit { get; private set; }

        /// <summary>
        /// The host's application with its user interface (the documents are opened and active in it).
        /// </summary>
        public UIApplication Host { get; private set; }

        public CompositionContainer Container { get; private set; }

        public IRevitModel Model
        {
            get { return Get<IRevitModelManager>().CurrentModel; }
        }

        /// <summary>
        /// The components mapped by the last Map, in the model file's order of their elements.
        /// </summary>
        public IList<ModelInstance> Components { get; private set; }

        public T Get<T>()
        {
            return Container.GetExportedValue<T>();
        }

        /// <summary>
        /// Opens a model (the stand-in's XML model format) as the host opens it.
        /// </summary>
        public Autodesk.Revit.DB.Document Open(string model)
        {
            var path = Path.Combine(Path.GetTempPath(), "addin-" + Guid.NewGuid().ToString("N") + ".xml");
            files.Add(path);
            File.WriteAllText(path, model);
            return Host.OpenAndActivateDocument(path).Document;
        }

        /// <summary>
        /// Maps the model's elements to components by a plan, as the mapping window does: each rule maps the elements
        /// whose category, family or type name holds its key to the kind (by its name in the software data).
        /// </summary>
        public IList<ModelInstance> Map(params Tuple<string, ComponentType>[] keys)
        {
            var plan = new MappingPlanItem { PlanName = "test" };
            foreach (var key in keys)
            {
                plan.ComponentMappingRule.RuleItems.Add(new ComponentMappingRuleItem { RevitKey = key.Item1, BimName = Get<IComponentGroupManager>().GetComponent(key.Item2).Name });
            }
            var mapping = Get<ModelMappingViewModel>();
            mapping.Initialize();
            mapping.SelectedPlan = plan;
            mapping.ApplyMapping();
            Components = Model.ModelComponentManager.GetAllComponentInstances().OrderBy(i => i.Instance.Id.IntegerValue).ToList();
            return Components;
        }

        /// <summary>
        /// The element of the mark as a component of the kind in the project model, as the mapping makes one.
        /// </summary>
        public ModelInstance Component(string mark, ComponentType type)
        {
            var element = Model.ModelDoc.GetAllElements().Single(e => e.get_Parameter(BuiltInParameter.ALL_MODEL_MARK)?.AsString() == mark);
            var components = Model.ModelComponentManager;
            var component = components.CreateComponentInstance(element.UniqueId, components.CreateComponentDefine(element.Name, Guid.Empty, type));
            components.AddComponentInstance(component);
            return component;
        }

        /// <summary>
        /// Calculates every component of the project model, by type, as the calculate-all command does.
        /// </summary>
        public void Calculate()
        {
            var instances = Model.ModelComponentManager.GetAllComponentInstances()
                .GroupBy(i => i.ComponentType).ToDictionary(g => g.Key, g => (IList<ModelInstance>)g.ToList());
            new CalculationProgressable(Get<ICalculationManager>(), instances, null).DoWork();
        }

        /// <summary>
        /// A component's result of a quantity, by its name in the software data.
        /// </summary>
        public static double? Result(ModelInstance component, string quantity)
        {
            var result = component.AnalysisStatus == null ? null : component.AnalysisStatus.GetResult(quantity);
            return result == null ? (double?)null : result.Value;
        }

        public void Dispose()
        {
            startup.OnShutdown(application);
            measureRight.Dispose();
            UIHost.Reset();
            foreach (var file in files)
            {
                File.Delete(file);
            }
        }
    }
}
