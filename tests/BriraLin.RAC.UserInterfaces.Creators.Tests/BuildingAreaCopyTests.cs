/*
 * Sets up three storeys at 0, 3000 and 6000 mm. Areas A and B are on 1F, and a copy of A on 3F is
 * recorded in BuildingAreaWithLayersManager as copied from 1F. The container is installed both as
 * MefContainer and behind ServiceLocator, so the view models find the same exports either way. The
 * collection attribute keeps these tests from running at the same time as others that share the
 * static container. The tests set SourceLayer and TargetLayer on CopyBuildingAreasViewModel and
 * read the derived TargetLayers and SourceBuildingAreas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.BuildingAreaDatas;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Impl.CalculateEngine;
using BriraLin.RAC.Impl.DataManager.BuildingAreaManager;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiDuplicate.ViewModels;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.ServiceLocation;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Creators.Tests
{
    /// <summary>
    /// The building-area copy window's view model on a project of three storeys: 1F holds areas A
    /// and B, and A was copied to 3F before. Its copy commands name message boxes (WPF), which
    /// Mono can't run; its storey choice is followed here.
    /// </summary>
    [Collection("MefContainer")]
    public class BuildingAreaCopyTests : IDisposable
    {
        /// <summary>
        /// The XML gives only Revit levels; the project's storeys are separate Layer objects added
        /// in the constructor.
        /// </summary>
        private const string Model = @"<model title='Areas' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <level id='L3' name='3F' elevation='6000'/>
</model>";

        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        private readonly Autodesk.Revit.DB.Document document;
        private readonly Layer[] storeys;
        private readonly ModelInstance a, b;

        public BuildingAreaCopyTests()
        {
            File.WriteAllText(path, Model);
            document = new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(path);
            var wrappers = typeof(BriraLin.RvtWrapper.DB.Document).Assembly;
            var container = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(CalculationManager).Assembly),
                new TypeCatalog(wrappers.GetType("BriraLin.RvtWrapper.Creation.CreationApplication"),
                    typeof(BriraLin.RvtWrapper.Utilities.GeometryCreationUtilities), typeof(BriraLin.RvtWrapper.Utilities.FeetUtils))));
            MefContainer.Container = container;
            ServiceLocator.SetLocatorProvider(() => new MefServiceLocatorAdapter(container));
            var models = container.GetExportedValue<IRevitModelManager>();
            models.CheckRevitModelOrCreate(new BriraLin.RvtWrapper.DB.Document(document));
            var model = models.ActiveRevitModel;

            // Level is i * 3000, so 1F, 2F and 3F sit at 0, 3000 and 6000, matching the levels'
            // elevations.
            storeys = new[] { "1F", "2F", "3F" }.Select((name, i) => new Layer { Id = Guid.NewGuid(), Name = name, Level = i * 3000 }).ToArray();
            foreach (var storey in storeys) model.ProjLayerMgr.Layers.Add(storey);
            var components = model.ModelComponentManager;
            // Creates the define on the storey and an instance with an empty Revit id, so no Revit
            // element backs these areas.
            Func<string, Layer, ModelInstance> area = (name, storey) =>
            {
                var instance = components.CreateComponentInstance(string.Empty, components.CreateComponentDefine(name, storey.Id, ComponentType.JianZhuMianJi));
                components.AddComponentInstance(instance);
                return instance;
            };
            a = area("A", storeys[0]);
            b = area("B", storeys[0]);
            var copyOfA = area("A", storeys[2]);
            // This record pairs copyOfA with a. It is the only data saying A already exists on 3F,
            // and it is what hides A when 3F is the target.
            model.BuildingAreaWithLayersManager.BuildingAreaInfos[storeys[2]] = new BuildingAreaDataOneLayer
            {
                IsCopy = true,
                SourceLayer = storeys[0],
                CompareInstances = new List<CopyAndSourceInstance> { new CopyAndSourceInstance { CurrentInstance = copyOfA, SourceInstance = a } }
            };
        }

        public void Dispose()
        {
            MefContainer.Container = null;
            document.Close(false);
            File.Delete(path);
        }

        /// <summary>
        /// Wraps one instance in an info view model named after its define, the form
        /// SourceLevelViewModel takes.
        /// </summary>
        private static BuildingAreaInfoViewModel Info(ModelInstance instance)
        {
            var info = new BuildingAreaInfoViewModel { BuildingAreaName = instance.ComponentDef.Name };
            info.ModelInstances.Add(instance);
            return info;
        }

        [Fact]
        public void TheStoreysOtherThanTheSourcesAreTargetsAndATargetShowsTheAreasNotCopiedThereYet()
        {
            var copy = new CopyBuildingAreasViewModel();

            // HostLayer marks 1F as the source; the target list handed in is empty, and the test
            // expects TargetLayers built from the project's storeys.
            copy.SourceLayer = new SourceLevelViewModel(new List<BuildingAreaInfoViewModel> { Info(a), Info(b) }, new List<TargetLevelViewModel>()) { HostLayer = storeys[0] };

            // The targets are every storey except the source, in storey order, and no target is
            // chosen yet.
            Assert.Equal(new[] { "2F", "3F" }, copy.TargetLayers.Select(t => t.DataEntity.Name));
            Assert.Null(copy.TargetLayer);
            Assert.Equal(new[] { "A", "B" }, copy.SourceBuildingAreas.Select(i => i.BuildingAreaName));

            copy.TargetLayer = copy.TargetLayers.Single(t => t.DataEntity.Name == "3F");
            // 3F has a recorded copy of A, so only B is offered.
            Assert.Equal(new[] { "B" }, copy.SourceBuildingAreas.Select(i => i.BuildingAreaName));

            copy.TargetLayer = copy.TargetLayers.Single(t => t.DataEntity.Name == "2F");
            // 2F has no copy record, so both areas are offered again.
            Assert.Equal(new[] { "A", "B" }, copy.SourceBuildingAreas.Select(i => i.BuildingAreaName));
        }

        [Fact]
        public void ASourceListBrowsedAgainClearsTheSourceTheTargetAndTheAreasShown()
        {
            var copy = new CopyBuildingAreasViewModel();
            copy.SourceLayer = new SourceLevelViewModel(new List<BuildingAreaInfoViewModel> { Info(a), Info(b) }, new List<TargetLevelViewModel>()) { HostLayer = storeys[0] };
            // A target is chosen first, so the assertions below show that clearing the source also
            // clears it.
            copy.TargetLayer = copy.TargetLayers.Single(t => t.DataEntity.Name == "3F");

            // The storey selector bound to the new list sets no source.
            copy.SourceLayer = null;

            Assert.Null(copy.TargetLayer);
            // The areas shown become null, not an empty list.
            Assert.Null(copy.SourceBuildingAreas);
        }
    }
}
