using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Impl.CalculateEngine;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using Xunit;

namespace BriraLin.RAC.Impl.Tests
{
    /// <summary>
    /// A project model made for a document of the Revit stand-in, seen through the wrappers, by the
    /// model manager composed from 009 and the wrappers.
    /// </summary>
    public class ProjectModelTests : IDisposable
    {
        private const string Model = @"<model title=""Demo"" units=""mm"">
  <level id=""L1"" name=""1F"" elevation=""0""/>
  <level id=""L2"" name=""2F"" elevation=""3000""/>
  <wallType id=""WT"" name=""墙 200"" width=""200""/>
  <family name=""单扇门"" category=""OST_Doors"">
    <symbol id=""D"" name=""900x2100""><param name=""宽度"" value=""900"" type=""length""/><param name=""高度"" value=""2100"" type=""length""/></symbol>
  </family>
  <wall id=""W1"" type=""WT"" level=""L1"" topLevel=""L2"" start=""0,0"" end=""6000,0""/>
  <wall id=""W2"" type=""WT"" level=""L1"" topLevel=""L2"" start=""0,9000"" end=""6000,9000""/>
  <door id=""D1"" type=""D"" host=""W1"" level=""L1"" at=""3000,0"" sill=""0""/>
</model>";

        private readonly string _path = Path.Combine(Path.GetTempPath(), "engine2-" + Guid.NewGuid().ToString("N") + ".xml");

        private IRevitModelManager _manager;

        public void Dispose()
        {
            MefContainer.Container = null;
            File.Delete(_path);
        }

        private IDocument Open()
        {
            File.WriteAllText(_path, Model);
            IDocument document = new BriraLin.RvtWrapper.DB.Document(new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(_path));
            // The wrappers' services the intersection analyzers import (MEF cannot read all of the
            // wrappers' assembly under Mono).
            var wrappers = typeof(BriraLin.RvtWrapper.DB.Document).Assembly;
            MefContainer.Container = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(CalculationManager).Assembly),
                new TypeCatalog(wrappers.GetType("BriraLin.RvtWrapper.Creation.CreationApplication"),
                    typeof(BriraLin.RvtWrapper.Utilities.GeometryCreationUtilities), typeof(BriraLin.RvtWrapper.Utilities.FeetUtils))));
            _manager = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            return document;
        }

        [Fact]
        public void CheckingADocumentMakesItsProjectModelWithItsManagers()
        {
            var document = Open();

            Assert.True(_manager.CheckRevitModelOrCreate(document));
            Assert.False(_manager.CheckRevitModelOrCreate(document));

            var model = _manager.CurrentModel;
            Assert.Same(document, model.ModelDoc);
            Assert.NotNull(model.ModelComponentManager);
            Assert.NotNull(model.IntersectComponentManager);
            Assert.NotNull(model.ProjLayerMgr);
            Assert.NotNull(model.QdMethodManager);
            Assert.NotNull(model.UndoRedoDataManager);
            var level = document.GetAllElements().OfType<ILevel>().Single(l => l.Name == "2F");
            Assert.Equal("2F", model.ProjLayerMgr.GetLevel(level.Id.IntegerValue.ToString()).Name);
            Assert.True(model.CateVisible[BuiltInCategory.OST_Walls]);
        }

        /// <summary>
        /// What the deduction calculators start from: the components whose elements meet an
        /// instance's solid.
        /// </summary>
        [Fact]
        public void TheComponentsMeetingAWallAreThoseWhoseElementsMeetItsSolid()
        {
            var document = Open();
            _manager.CheckRevitModelOrCreate(document);
            var components = _manager.CurrentModel.ModelComponentManager;
            Func<IElement, ComponentType, ModelInstance> map = (element, type) =>
            {
                var instance = components.CreateComponentInstance(element.UniqueId, components.CreateComponentDefine(element.Name, Guid.Empty, type));
                components.AddComponentInstance(instance);
                return instance;
            };
            var walls = document.GetAllElements().OfType<IWall>().OrderBy(w => w.Id.IntegerValue).Select(w => map(w, ComponentType.Qiang)).ToList();
            var door = map(document.GetAllElements().OfType<IFamilyInstance>().Single(), ComponentType.Men);

            var meeting = _manager.CurrentModel.IntersectComponentManager.GetIntersectComponents(walls[0], ComponentType.Men);

            Assert.Equal(new[] { door }, meeting);
            Assert.Empty(_manager.CurrentModel.IntersectComponentManager.GetIntersectComponents(walls[1], ComponentType.Men));
        }

        /// <summary>
        /// A component whose element is replaced (砖模, 柱装饰) answers the new element.
        /// </summary>
        [Fact]
        public void AComponentGivenANewElementAnswersIt()
        {
            var document = Open();
            _manager.CheckRevitModelOrCreate(document);
            var components = _manager.CurrentModel.ModelComponentManager;
            var walls = document.GetAllElements().OfType<IWall>().OrderBy(w => w.Id.IntegerValue).ToList();
            var wall = components.CreateComponentInstance(walls[0].UniqueId, components.CreateComponentDefine("墙", Guid.Empty, ComponentType.Qiang));

            components.ModifyModelInstanceRvtId(wall, walls[1].UniqueId);

            Assert.Equal(walls[1].Id.IntegerValue, wall.Instance.Id.IntegerValue);
        }

        /// <summary>
        /// What the engine asks when a calculator takes a parameter rule: the project model's own
        /// parameter rule manager gives the project's bill rule of a calculation rule of the type
        /// that sets the parameter.
        /// </summary>
        [Fact]
        public void TheProjectsParameterRuleOfACalculationRuleOfTheTypeIsFound()
        {
            var document = Open();
            _manager.CheckRevitModelOrCreate(document);
            var wallRule = new ParameterRule();
            wallRule.Items[7] = new ParameterRuleItem { Id = 7, QtyCode = "Gsw" };
            MefContainer.Container.GetExportedValue<IRuleManager>().PrmRule[ComponentType.Qiang] = wallRule;
            var projectRules = _manager.CurrentModel.ProjParameterRuleMgr;
            var projectRule = new ProjectParameterRuleItem { Id = 7, Parameter = 2.5 };
            projectRules.QdParameterRules.Add(projectRule);

            Assert.Same(projectRule, projectRules.GetParameterRuleItem(ComponentType.Qiang, "Gsw", true));
            Assert.Null(projectRules.GetParameterRuleItem(ComponentType.Qiang, "Gsw", false));
            Assert.Null(projectRules.GetParameterRuleItem(ComponentType.Qiang, "Hsw", true));
            Assert.Null(projectRules.GetParameterRuleItem(ComponentType.Liang, "Gsw", true));
        }

        /// <summary>
        /// The storeys the document keeps: the layer rule stored on its project information.
        /// </summary>
        private static IList<Layer> StoredStoreys(IRevitModel model)
        {
            var creation = MefContainer.Container.GetExportedValue<ICreationApplication>();
            var schema = creation.ListSchemas().Single(s => s.SchemaName == "RacProjectProfile");
            var holder = model.ModelDoc.GetAllElements().Single(e => e.Category != null && e.Category.BuiltInCategory == BuiltInCategory.OST_ProjectInformation);
            return model.ProjLayerMgr.ConvertStringToLayers(holder.GetEntity(schema).Get<string>("LayerConfigRule"));
        }

        /// <summary>
        /// The storey page's manager: the project's storeys, made from the document's levels, are kept
        /// in the document; deleting one keeps the storeys left.
        /// </summary>
        [Fact]
        public void TheStoreyManagerKeepsTheStoreysInTheDocument()
        {
            var document = Open();
            _manager.CheckRevitModelOrCreate(document);
            var model = _manager.CurrentModel;
            var storeys = model.ProjLayerMgr;
            var levels = model.ModelDoc.GetAllElements().OfType<ILevel>().OrderBy(l => l.Elevation).ToList();
            foreach (var level in levels)
            {
                storeys.Layers.Add(new Layer(Guid.NewGuid(), level.Name) { Level = level.Elevation * 304.8, Height = 3000, RvtId = level.Id.IntegerValue.ToString() });
            }

            storeys.ModifyLevels(levels);

            Assert.Equal(new[] { "1F", "2F" }, StoredStoreys(model).Select(l => l.Name));
            Assert.Equal(3000, StoredStoreys(model)[1].Level, 6);

            storeys.Layers.RemoveAt(1);
            storeys.DeleteLevels(levels.Skip(1).ToList());

            Assert.Equal(new[] { "1F" }, StoredStoreys(model).Select(l => l.Name));
        }

        /// <summary>
        /// The output rules of a component type list the valid items of its class; an item edited keeps
        /// its code, a new code makes an item of the class, and a code taken by another item is refused.
        /// </summary>
        [Fact]
        public void TheOutputRulesListAndEditTheirItems()
        {
            var document = Open();
            _manager.CheckRevitModelOrCreate(document);
            var rules = _manager.CurrentModel.ProjOutputRuleMgr;
            var volume = new QuantitiesCombinationItem { ComponentName = "Qiang", Code = "01", Name = "体积", IsValid = true, ConversionIds = new List<int>() };
            rules.DeQuantitiesCombination.Items["Qiang"] = new List<QuantitiesCombinationItem> { volume };

            Assert.Equal(new[] { volume }, rules.GetOutputRules(ComponentType.Qiang, true));
            Assert.Empty(rules.GetOutputRules(ComponentType.Zhu, true));

            volume.Name = "墙体积";
            rules.ModifyQuantitiesCombinationItem(ComponentType.Qiang, volume, true);
            rules.ModifyQuantitiesCombinationItem(ComponentType.Qiang, new QuantitiesCombinationItem { Code = "02", Name = "墙面积" }, true);

            Assert.Equal("墙体积", rules.GetOutputRules(ComponentType.Qiang, true).Single().Name);
            var added = rules.DeQuantitiesCombination.Items["Qiang"].Single(i => i.Code == "02");
            Assert.Equal("墙面积", added.Name);
            Assert.Equal(((int)ComponentType.Qiang).ToString(), added.TypeCode);
            Assert.Throws<ApplicationException>(() => rules.ModifyQuantitiesCombinationItem(ComponentType.Zhu, new QuantitiesCombinationItem { Code = "01", Name = "柱体积" }, false));
        }

        /// <summary>
        /// An output rule another rule's expression names is refused for deletion and stays live.
        /// </summary>
        [Fact]
        public void AnOutputRuleInUseIsNotDeleted()
        {
            var document = Open();
            _manager.CheckRevitModelOrCreate(document);
            var rules = _manager.CurrentModel.ProjOutputRuleMgr;
            var volume = new QuantitiesCombinationItem { ComponentName = "Qiang", Code = "01", Name = "体积", IsValid = true, ConversionIds = new List<int>() };
            var total = new AttributeValueItemAssemble(rules.DeQuantitiesCombination) { ComponentName = "Qiang", Code = "02", Name = "体积合计", IsValid = true, ExprString = "01*2", ConversionIds = new List<int>() };
            rules.DeQuantitiesCombination.Items["Qiang"] = new List<QuantitiesCombinationItem> { volume, total };

            Assert.Throws<ApplicationException>(() => rules.DeleteAttrCombineItem(ComponentType.Qiang, "01", true));

            Assert.False(volume.Deleted);
            Assert.Contains(volume, rules.GetOutputRules(ComponentType.Qiang, true));
        }

        /// <summary>
        /// Deleting a stored project attribute leaves a marker with its row id for the save step,
        /// also when the attribute is deleted a second time.
        /// </summary>
        [Fact]
        public void ADeletedStoredProjectInfoKeepsItsDeletionMarker()
        {
            var document = Open();
            _manager.CheckRevitModelOrCreate(document);
            var infos = _manager.CurrentModel.ProjInfoMgr;
            infos.ProjectInfos["工程名称"] = new ProjectInfoValue { Code = "工程名称", Text = "办公楼", ProjInfoValueId = 7 };

            Assert.True(infos.DeleteProjectInfo("工程名称"));
            Assert.True(infos.DeleteProjectInfo("工程名称"));

            Assert.Equal(7, infos.ProjectInfos["工程名称"].ProjInfoValueId);
        }

        /// <summary>
        /// The instances without a method: those whose methods failed to load, handed back once, and the
        /// components a table with a method names in its parameter rows.
        /// </summary>
        [Fact]
        public void TheMethodManagerListsTheInstancesWithoutAMethod()
        {
            var document = Open();
            _manager.CheckRevitModelOrCreate(document);
            var model = _manager.CurrentModel;
            var methods = model.QdMethodManager;
            var wall = model.ModelComponentManager.CreateComponentInstance(null, model.ModelComponentManager.CreateComponentDefine("墙", Guid.Empty, ComponentType.Qiang));
            methods.FailedInstances.Add(wall);
            var table = model.TableComponentManager.CreateComponentInstance(model.TableComponentManager.CreateComponentDefine(Guid.Empty, ComponentType.ZhuangJi));
            model.TableComponentManager.AddComponentInstance(table);
            table.Parameters.Add(new[] { "桩1", "10" });
            methods.AddMethodInstance(new MethodInstance { InstanceGuid = table.Id }, false);

            var first = methods.GetAllInstancesWithoutMethod(false);

            Assert.Same(wall, first[0]);
            Assert.Equal("桩1", ((ModelDefineParm)first[1]).Name);
            Assert.Equal(new[] { "桩1" }, methods.GetAllInstancesWithoutMethod(false).Cast<ModelDefineParm>().Select(p => p.Name));
        }

        /// <summary>
        /// A summary method loaded with a project whose method's table is no longer in the model is
        /// still loaded, its table id left as it came.
        /// </summary>
        [Fact]
        public void ASummaryMethodOfAMethodWhoseTableIsGoneStillLoads()
        {
            var document = Open();
            _manager.CheckRevitModelOrCreate(document);
            var methods = _manager.CurrentModel.QdMethodManager;
            var gone = Guid.NewGuid();
            methods.AddMethodInstance(new MethodInstance { InstanceGuid = gone }, false);
            var swl = new MethodSwl { Name = "体积", SettingID = gone };

            methods.AddMethodSwlOnLoad(swl);

            Assert.Same(swl, methods.GetAllMethodSwl().Single());
            Assert.Equal(Guid.Empty, swl.TableId);
        }

        /// <summary>
        /// The building area of each storey counts the components of the schedule that stand on it,
        /// not those of the other storeys; so does the building area read into one storey.
        /// </summary>
        [Fact]
        public void EachStoreysBuildingAreaCountsItsOwnComponents()
        {
            var document = Open();
            _manager.CheckRevitModelOrCreate(document);
            var model = _manager.CurrentModel;
            var components = model.ModelComponentManager;
            var walls = document.GetAllElements().OfType<IWall>().OrderBy(w => w.Id.IntegerValue).ToList();
            var storeys = new[] { new Layer(Guid.NewGuid(), "1F"), new Layer(Guid.NewGuid(), "2F") };
            var areas = new List<ModelInstance>();
            for (var i = 0; i < storeys.Length; i++)
            {
                model.ProjLayerMgr.Layers.Add(storeys[i]);
                var define = components.CreateComponentDefine("建筑面积" + (i + 1), storeys[i].Id, ComponentType.JianZhuMianJi);
                areas.Add(components.CreateComponentInstance(walls[i].UniqueId, define));
                components.AddComponentInstance(areas[i]);
                model.Profile.ScheduleModel.Properties.Add(new StatisticsProperty("面积") { Name = "面积", BelongView = TypeView.Project.ToString(), IsChecked = true, Component = define });
            }

            model.ProjLayerMgr.GetBuildingAreaFromProject();

            Assert.Equal(new[] { 1.0, 1.0 }, storeys.Select(s => s.Area));

            model.ProjLayerMgr.GetBuildingAreaFromProject(storeys[1]);

            Assert.Equal(new[] { areas[1].Id.ToString() }, storeys[1].BuildingAreaId.Keys);
        }
    }
}
