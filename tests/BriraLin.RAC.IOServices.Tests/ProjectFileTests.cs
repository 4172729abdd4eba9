/*
 * Checks that a project model survives being saved and reopened with its document: each test
 * starts the add-in in a Session, opens an XML model, changes the project model, saves the
 * document, then starts a fresh Session on the same path and compares what came back. A save shows
 * up as demo.bimc beside the model file, and two tests edit that SQLite file between sessions, one
 * dropping columns from the floor table and one raising its version year. Values from the first
 * session are kept as ids, strings or counts, because its objects are gone once it shuts down. All
 * sessions run inside an AclService test grant, under a temporary folder the constructor fills and
 * Dispose removes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AccessControl;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.Core.BuildingAreaDatas;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Filter;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.DB.ModelCheck;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.ExteriorWallDatas;
using BriraLin.RAC.Core.StructProfession.ComponentCategories;
using BriraLin.RAC.Tests;
using BriraLin.RAC.UserInterfaces;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Decorations;
using BriraLin.RAC.UserInterfaces.IntegratedControlService.Modules.Modeling;
using BriraLin.RAC.UserInterfaces.IntegratedControlService.Modules.Modeling.Models;
using BriraLin.RAC.UserInterfaces.UI.CalculateAll;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Services;
using Xunit;

namespace BriraLin.RAC.IOServices.Tests
{
    /// <summary>
    /// The project file as the program keeps it: the add-in started on the Revit stand-in, the project model the
    /// start makes for an opened document, saved when the document is saved and loaded when it is opened again.
    /// </summary>
    public class ProjectFileTests : IDisposable
    {
        /// <summary>
        /// Two levels 3000 mm apart and one 6000 mm wall from 1F to 2F; this 6000 x 3000 face is
        /// the figure the first test expects after recalculating the reopened wall.
        /// </summary>
        private const string Model = @"<model title=""Demo"" units=""mm"">
  <level id=""L1"" name=""1F"" elevation=""0""/>
  <level id=""L2"" name=""2F"" elevation=""3000""/>
  <wallType id=""WT"" name=""墙 200"" width=""200""/>
  <wall id=""W1"" type=""WT"" level=""L1"" topLevel=""L2"" start=""0,0"" end=""6000,0""/>
</model>";

        /// <summary>
        /// Each test instance gets its own folder, so the model files and the demo.bimc a save
        /// writes never collide between tests and can be removed in one recursive delete.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "io026-" + Guid.NewGuid().ToString("N"));
        private readonly string _path;

        public ProjectFileTests()
        {
            Directory.CreateDirectory(_folder);
            // The document is always opened from demo.xml; the saved project file is looked for as
            // demo.bimc in the same folder.
            _path = Path.Combine(_folder, "demo.xml");
            File.WriteAllText(_path, Model);
            // A second copy of the model, retitled, that the first test links into the document;
            // Replace touches only the title, the one place the text holds that word.
            File.WriteAllText(Path.Combine(_folder, "structure.xml"), Model.Replace("Demo", "Structure"));
        }

        public void Dispose()
        {
            // Made is a static list shared by all test instances; clearing it here keeps one
            // test's entries from being seen by the next.
            DecorationModel.Made.Clear();
            // The recursive delete takes demo.xml, structure.xml and any demo.bimc together.
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// The add-in started in a host of its own, which opens the document.
        /// </summary>
        private sealed class Session : IDisposable
        {
            /// <summary>
            /// Each Session owns its own application and startup, so the second session of a test
            /// starts from nothing the first one held in memory.
            /// </summary>
            private readonly UIControlledApplication _application = new UIControlledApplication(new Application());
            private readonly AddInStartup _startup = new AddInStartup();

            public Session()
            {
                // UIHost is reset both before startup and after shutdown, so every Session starts
                // and leaves with it reset whatever ran before.
                UIHost.Reset();
                // Open reads IRevitModelManager from MefContainer.Container, so the startup run
                // here must come before any Open.
                _startup.OnStartup(_application);
            }

            public Document Document { get; private set; }

            public IRevitModel Open(string path)
            {
                Document = ((Application)_application.ControlledApplication).OpenDocumentFile(path);
                // The project model is looked up for a new wrapper around the opened document; in
                // a second session this is the model read back from the saved file.
                return MefContainer.Container.GetExportedValue<IRevitModelManager>().GetRevitModel(new RvtWrapper.DB.Document(Document));
            }

            public void Dispose()
            {
                _startup.OnShutdown(_application);
                UIHost.Reset();
            }
        }

        /// <summary>
        /// Adds up the item lists of every key, for example lists of 3 and 4 items give 7; used to
        /// compare the formula count before saving and after reopening.
        /// </summary>
        private static int Count(QuantitiesCombination formulas)
        {
            return formulas.Items.Values.Sum(items => items.Count);
        }

        [Fact]
        public void AProjectSavedWithItsDocumentComesBackWhenTheDocumentIsOpenedAgain()
        {
            // The grant is disposed only after both sessions, so opening, saving and reopening all
            // run with both keys granted.
            using (AclService.GrantForTest(AclService.MeasureKey, AclService.TheFilterKey))
            {
                // Captured in the first session and compared in the second by value, since none of
                // the first session's objects outlive it.
                Guid firstFloor, wallId;
                string linkId;
                int qdFormulas;
                using (var session = new Session())
                {
                    var model = session.Open(_path);
                    var document = session.Document;
                    // Levels sorted by elevation, so storeys[0] is 1F; Level converts feet back to
                    // mm, e.g. 2F at about 9.843 ft becomes 3000.
                    var levels = new FilteredElementCollector(document).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).ToList();
                    var storeys = levels.Select(l => new Layer { Id = Guid.NewGuid(), RvtId = l.Id.IntegerValue.ToString(), Name = l.Name, Level = l.Elevation * 304.8, Height = 3000 }).ToList();
                    model.ProjLayerMgr.ModifyAllLayers(storeys);
                    // Kept to check that the reopened first layer has the same Id, and used as the
                    // layer of the wall's define.
                    firstFloor = storeys[0].Id;

                    var components = model.ModelComponentManager;
                    // The model holds the single wall W1, so First picks it.
                    var wallElement = new FilteredElementCollector(document).OfClass(typeof(Wall)).First();
                    var define = components.CreateComponentDefine("墙 200", firstFloor, ComponentType.Qiang);
                    components.AddComponentDefine(define);
                    // The instance is bound to the element through its UniqueId; after reopening,
                    // its RvtId must resolve to this same element.
                    var wall = components.CreateComponentInstance(wallElement.UniqueId, define);
                    components.AddComponentInstance(wall);
                    wallId = wall.Id;
                    // A time with the wall in it; after reopening, its one component must be the
                    // very instance the component manager returns, not a separate copy.
                    var stage = model.ComponentTimeManager.CreateComponentTime();
                    stage.Name = "主体";
                    stage.AddComponent(wall);
                    var choiceSet = model.ChoiceSetDataManager.CreateChoiceSetData();
                    choiceSet.UniqueId = "set-1";
                    choiceSet.Name = choiceSet.FullPath = "一层墙";
                    // The choice set refers to the wall by its Id as text, which is compared as
                    // text after reopening.
                    choiceSet.AttachedElementIds.Add(wall.Id.ToString());
                    // 2F's area data marked as a copy of 1F with the wall as both copy and source,
                    // so the reopened FindSourceModelInstance must hand back the same wall object.
                    var copied = new BuildingAreaDataOneLayer { IsCopy = true, SourceLayer = storeys[0] };
                    copied.CompareInstances.Add(new CopyAndSourceInstance { CurrentInstance = wall, SourceInstance = wall });
                    model.BuildingAreaWithLayersManager.BuildingAreaInfos[storeys[1]] = copied;
                    // The false flag here matches the false passed to GetInstancePropertyMap when
                    // the value is read back.
                    model.ComponentPropertyMgr.ModifyInstanceProperty(wall.Id, new ProfessionProperty("HNTQD") { Text = "C30", IsValueFromText = true }, false);
                    var mapping = model.ModelMappingData.ComponentMappingResult.ResultItems;
                    // One matched and one unmatched mapping item, so the reopened list must keep
                    // the match for the first and a null match for the second.
                    mapping.Add(new ComponentMappingResultItem { IsSelected = true, CategoryName = "墙", FamilyName = "基本墙", ElementName = "墙 200",
                                                                 MatchedConstructItem = new ConstructItem { ComponentId = ComponentType.Qiang, ItemName = "墙" } });
                    mapping.Add(new ComponentMappingResultItem { CategoryName = "常规模型", FamilyName = "", ElementName = "箱" });

                    using (var transaction = new Transaction(document, "link"))
                    {
                        transaction.Start();
                        // The link points at structure.xml; the link instance's UniqueId is what
                        // the model records and what the check result below refers to.
                        var type = RevitLinkType.Create(document, ModelPathUtils.ConvertUserVisiblePathToModelPath(Path.Combine(_folder, "structure.xml")), new RevitLinkOptions(false));
                        linkId = RevitLinkInstance.Create(document, type.ElementId).UniqueId;
                        transaction.Commit();
                    }
                    // The link is recorded twice, as a link model and in AddLinkInstanceIds, and
                    // both are compared after reopening.
                    model.CreateOrGetLinkRevitModel(linkId);
                    model.AddLinkInstanceIds = new List<string> { linkId };

                    // Two check results on the same element: the first refers to the link, the
                    // second has an empty list, so both a filled and an empty related list must
                    // come back, in this order.
                    model.CheckResultDataManager.CheckResultDatas.Add(new CheckResultData { ErrorEleUniqueId = wallElement.UniqueId, CheckItemCode = "Q01", ErrorDescription = "墙重叠",
                                                                            RelatedEleUniqueIds = new List<string> { linkId } });
                    model.CheckResultDataManager.CheckResultDatas.Add(new CheckResultData { ErrorEleUniqueId = wallElement.UniqueId, CheckItemCode = "Q02", ErrorDescription = "墙未连接",
                                                                            RelatedEleUniqueIds = new List<string>() });
                    model.ProjLocalRuleMgr.ProjectLocalRules.Add(new ProjectLocalRule { Index = 1, Value = 120 });
                    // Add reports success, and the reopened measure must hold exactly this one
                    // index.
                    Assert.True(model.ProjMeasureMgr.Add(3));
                    var statistics = model.StatisticsFilterManager;
                    statistics.Option.UseTimeFilter = true;
                    // The Specific filter's range is set on the filter the manager hands out; its
                    // end time is the value read back later.
                    statistics.Option.TimeFilterOption.FilterType = TimeFilterType.Specific;
                    ((SpecificTimeFilter)statistics.GetTimeFilter(TimeFilterType.Specific)).SetTime(new DateTime(2024, 3, 1), new DateTime(2024, 6, 30));
                    // 2F as the selected layer, checked by name after reopening.
                    model.ZhuangShiDefineManager.SelectedLayers.Add(storeys[1]);
                    model.ZhuangShiDefineManager.ZhuangShiDefines.Add(new ZhuangShiDefine(ComponentType.QiangMian, "墙面装饰1") { Height = 20, Width = 5 });
                    model.AutoLayoutDataManager.GouZaoZhuSizeDatas.Add(new GouZaoZhuSizeData { BianHao = "GZ-1", WallWidth = "200", WallLength = "300", Material = "C20", MaYaChaLength = 60 });

                    // Quantity item with one quota item and one feature; the feature is stored
                    // under key 7, the same as its Id, and read back through that key.
                    var concrete = new MethodItemQd { Id = 1, ShowId = 1, NumberText = "010504001", Name = "直形墙", Unit = "m3", Expression = "TJ", IsCs = true, IsInUse = true };
                    concrete.DeItems.Add(new MethodItemDe { Id = 2, NumberText = "5-1-1", Name = "现浇混凝土墙", Unit = "m3", CodeConversions = "C30" });
                    concrete.Features[7] = new MethodItemFeature { Id = 7, Feature = "混凝土强度等级", Variable = "CZ", FeatureId = 3, IsOut = true };
                    // The define is bound to the wall's define by DefineGuid; the true passed when
                    // adding matches the true used by GetAllMethodDefine on reading back.
                    var wallMethod = new MethodDefine { DefineGuid = define.Id };
                    wallMethod.AddMethodItem(concrete);
                    model.QdMethodManager.AddMethodDefine(wallMethod, true);
                    // An instance method bound to the wall by its Id, marked automatic, to be read
                    // back with IsAuto still true.
                    var formwork = new MethodInstance { InstanceGuid = wallId, IsAuto = true };
                    formwork.AddMethodItem(new MethodItemQd { Id = 4, ShowId = 2, NumberText = "011702011", Name = "直形墙模板", Unit = "m2", IsInUse = true });
                    model.QdMethodManager.AddMethodInstance(formwork, true);
                    var quota = new MethodDefine { DefineGuid = define.Id };
                    quota.AddMethodItem(new MethodItemDe { Id = 5, ShowId = 1, NumberText = "5-1-2", Name = "弧形墙", Unit = "m3", IsInUse = true });
                    model.DeMethodManager.AddMethodDefine(quota, true);
                    // The quota instance is the manual one and carries IsFromFriend, so both flags
                    // are checked in their opposite states.
                    var plaster = new MethodInstance { InstanceGuid = wallId, IsAuto = false };
                    plaster.AddMethodItem(new MethodItemDe { Id = 6, ShowId = 2, NumberText = "12-1-1", Name = "墙面抹灰", Unit = "m2", IsInUse = true, IsFromFriend = true });
                    model.DeMethodManager.AddMethodInstance(plaster, true);

                    // The formulas' own operators are there before any project file; one formula item deleted.
                    var formulas = model.ProjOutputRuleMgr.QdQuantitiesCombination;
                    // A formula item already marked deleted; it is not expected back, so the
                    // expected count is today's total less one, e.g. 40 items now means 39 after
                    // reopening.
                    var deleted = new QuantitiesCombinationItem(formulas) { ComponentName = "墙", Code = "TJ", Name = "体积", Deleted = true };
                    formulas.AddItem(deleted);
                    qdFormulas = Count(formulas) - 1;

                    // The save must succeed; leaving the using then shuts the add-in down before
                    // the project is reopened.
                    Assert.True(document.Save());
                }
                // The only check that the project file was written before it is read back.
                Assert.True(File.Exists(Path.Combine(_folder, "demo.bimc")));

                using (var session = new Session())
                {
                    // A fresh session on the same path, so everything checked below comes from the
                    // saved project file.
                    var model = session.Open(_path);

                    Assert.Equal(new[] { "1F", "2F" }, model.ProjLayerMgr.Layers.Select(l => l.Name));
                    Assert.Equal(firstFloor, model.ProjLayerMgr.Layers[0].Id);
                    var wall = model.ModelComponentManager.GetComponentInstance(wallId);
                    Assert.NotNull(wall);
                    // The reopened instance's RvtId must resolve to the one wall element of the
                    // document, the same object the collector finds.
                    Assert.Same(session.Document.GetElement(wall.RvtId), new FilteredElementCollector(session.Document).OfClass(typeof(Wall)).First());
                    Assert.Equal(session.Document.GetElement(wall.RvtId).Name, wall.Name);
                    Assert.Equal(ComponentType.Qiang, wall.ComponentDef.TypeId);
                    Assert.Equal("C30", model.ComponentPropertyMgr.GetInstancePropertyMap(wallId, false).GetProfessionProperties().Single(p => p.Code == "HNTQD").Text);
                    // Same, not Equal: the time's component must be the instance held by the
                    // component manager.
                    Assert.Same(wall, model.ComponentTimeManager.ComponentTimes.Single().GetComponentInstances().Single());
                    Assert.Equal(new[] { wallId.ToString() }, model.ChoiceSetDataManager.ChoiceSetDatas.Single().AttachedElementIds);
                    Assert.Same(wall, model.BuildingAreaWithLayersManager.FindSourceModelInstance(wall));
                    var mapping = model.ModelMappingData.ComponentMappingResult.ResultItems;
                    Assert.Equal(ComponentType.Qiang, mapping.Single(r => r.CategoryName == "墙").MatchedConstructItem.ComponentId);
                    Assert.Null(mapping.Single(r => r.CategoryName == "常规模型").MatchedConstructItem);

                    Assert.Equal(new[] { linkId }, model.AddLinkInstanceIds);
                    Assert.Equal(linkId, model.LinkRevitModels.Single().RevitLinkInstanceId);
                    Assert.Equal(new[] { "墙重叠", "墙未连接" }, model.CheckResultDataManager.CheckResultDatas.Select(c => c.ErrorDescription));
                    Assert.Equal(new[] { linkId }, model.CheckResultDataManager.CheckResultDatas[0].RelatedEleUniqueIds);
                    Assert.Equal(120, model.ProjLocalRuleMgr.GetLocalRuleValue(1));
                    Assert.Equal(new[] { 3 }, model.ProjMeasureMgr.Measure.Indexes);
                    Assert.Equal("GZ-1", model.AutoLayoutDataManager.GouZaoZhuSizeDatas.Single().BianHao);
                    Assert.Equal(new DateTime(2024, 6, 30), ((SpecificTimeFilter)model.StatisticsFilterManager.GetTimeFilter(TimeFilterType.Specific)).EndTime);
                    Assert.Equal("2F", model.ZhuangShiDefineManager.SelectedLayers.Single().Name);
                    var finish = model.ZhuangShiDefineManager.ZhuangShiDefines.Single();
                    Assert.Equal(new object[] { ComponentType.QiangMian, "墙面装饰1", 20.0, 5.0 }, new object[] { finish.ComponentType, finish.Name, finish.Height, finish.Width });

                    // One define with one current item, which must still be a quantity item so its
                    // fields and children can be checked.
                    var concrete = (MethodItemQd)model.QdMethodManager.GetAllMethodDefine(true).Single().GetCurrentMethodItems().Single();
                    Assert.Equal(new object[] { "010504001", "直形墙", "m3", "TJ", true }, new object[] { concrete.NumberText, concrete.Name, concrete.Unit, concrete.Expression, concrete.IsCs });
                    Assert.Equal("C30", concrete.DeItems.Single().CodeConversions);
                    Assert.Equal("CZ", concrete.Features[7].Variable);
                    var formwork = model.QdMethodManager.GetAllMethodInstance(true).Single();
                    Assert.True(formwork.IsAuto);
                    Assert.Equal("直形墙模板", formwork.GetCurrentMethodItems().Single().Name);
                    Assert.Equal("5-1-2", model.DeMethodManager.GetAllMethodDefine(true).Single().GetCurrentMethodItems().Single().NumberText);
                    var plaster = (MethodItemDe)model.DeMethodManager.GetAllMethodInstance(true).Single().GetCurrentMethodItems().Single();
                    Assert.Equal("墙面抹灰", plaster.Name);
                    Assert.True(plaster.IsFromFriend);

                    Assert.Equal(qdFormulas, Count(model.ProjOutputRuleMgr.QdQuantitiesCombination));

                    // Calculated as 计算全部 does: the reopened wall reads its element (6000 long, 1F to 2F).
                    var walls = new Dictionary<ComponentType, IList<ModelInstance>> { { ComponentType.Qiang, new List<ModelInstance> { wall } } };
                    // No third argument is given; the result is read as soon as DoWork returns.
                    new CalculationProgressable(MefContainer.Container.GetExportedValue<ICalculationManager>(), walls, null).DoWork();
                    // The wall face 6000 long and 3000 high from 1F to 2F gives 18,000,000, to
                    // three places.
                    Assert.Equal(6000.0 * 3000.0, TheAddIn.Result(wall, "左侧面积").Value, 3);
                }
            }
        }

        /// <summary>
        /// A piece of 外墙装饰 (a DecorationInstance along the wall, joined as the creation joins it) is saved with the
        /// project: the project file is written and the piece's define and the decoration's define come back (the
        /// piece itself does not: the stand-in's model file keeps no model line).
        /// </summary>
        [Fact]
        public void AProjectWithAnExteriorWallDecorationPieceIsSavedAndReopensWithItsDefine()
        {
            using (AclService.GrantForTest(AclService.MeasureKey, AclService.TheFilterKey))
            {
                // The define Id is captured because, as the summary says, the piece does not come
                // back but its define must.
                Guid pieceDefine;
                using (var session = new Session())
                {
                    var model = session.Open(_path);
                    var level = new FilteredElementCollector(session.Document).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).First();
                    // A single storey for the lowest level, placed at 0.
                    var storey = new Layer { Id = Guid.NewGuid(), RvtId = level.Id.IntegerValue.ToString(), Name = level.Name, Level = 0, Height = 3000 };
                    model.ProjLayerMgr.ModifyAllLayers(new List<Layer> { storey });
                    // The decoration type wraps a define on that storey; the same define is added
                    // to the manager so it is saved with the project.
                    var type = new ZhuangShiType(new ZhuangShiDefine(ComponentType.QiangMian, "外墙面") { Layer = storey, Height = 20, Width = 5 });
                    model.ZhuangShiDefineManager.ZhuangShiDefines.Add(type.Define);
                    // The test asserts further down that this call leaves the piece registered in
                    // the component manager under its Id.
                    var piece = NamedUtil.CreateDefaultName(ProfessionType.Intelligent_WallDecoration, type.DynamicModelDefine);
                    var line = new CurveArray();
                    // A 6000 mm line along x, given in feet by dividing by 304.8.
                    line.Append(Line.CreateBound(XYZ.Zero, new XYZ(6000 / 304.8, 0, 0)));
                    using (var transaction = new Transaction(session.Document, "创建内墙装饰"))
                    {
                        transaction.Start();
                        // Creates the element from the curve inside the open transaction, which is
                        // required to change the document.
                        var element = type.SystemClassification.ToGenerationOption(new GenerationOption { CurveArray = line, Document = session.Document });
                        // Ties the piece to the created element in the active view, the join that
                        // saving must keep.
                        piece.SetExtensionGeneratedDatas(new List<IExtensionData> { new ElementReferenceData(session.Document.ActiveView, element) });
                        transaction.Commit();
                    }
                    Assert.Same(piece, model.ModelComponentManager.GetComponentInstance(piece.Id));
                    pieceDefine = piece.ComponentDef.Id;
                    Assert.True(session.Document.Save());
                }
                Assert.True(File.Exists(Path.Combine(_folder, "demo.bimc")));

                using (var session = new Session())
                {
                    var model = session.Open(_path);
                    // The piece's define comes back by Id with its type.
                    Assert.Equal(ComponentType.QiangMian, model.ModelComponentManager.GetComponentDefine(pieceDefine).TypeId);
                    Assert.Equal(20.0, model.ZhuangShiDefineManager.ZhuangShiDefines.Single().Height);
                }
            }
        }

        /// <summary>
        /// 1F's four walls closing its room, kept by 查找外墙 as its 确定 keeps them (its view model is WPF-typed: records
        /// shaped as its SaveSingleWallExtraData shapes them, handed to the search helper as its save hands them), come
        /// back with the project and are the boundary 外墙装饰 decorates.
        /// </summary>
        [Fact]
        public void AStoreysExteriorWallsKeptByTheSearchComeBackWhenTheDocumentIsOpenedAgain()
        {
            // demo.xml is rewritten before any session: on each of the two levels four walls close
            // a 6000 x 4000 rectangle around a room, so the document holds eight walls and two
            // rooms.
            File.WriteAllText(_path, @"<model title='Rooms' units='mm'><level id='L1' name='1F' elevation='0'/><level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>" + string.Concat(new[] { "L1", "L2" }.Select(l => $@"
  <wall type='WT' level='{l}' height='3000' start='0,0' end='6000,0'/><wall type='WT' level='{l}' height='3000' start='6000,0' end='6000,4000'/>
  <wall type='WT' level='{l}' height='3000' start='6000,4000' end='0,4000'/><wall type='WT' level='{l}' height='3000' start='0,4000' end='0,0'/>
  <room level='{l}' number='{l}'><loop>0,0 6000,0 6000,4000 0,4000</loop></room>")) + "</model>");
            using (AclService.GrantForTest(AclService.MeasureKey, AclService.TheFilterKey))
            {
                string[] kept;
                using (var session = new Session())
                {
                    var model = session.Open(_path);
                    var levels = new FilteredElementCollector(session.Document).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).ToList();
                    // One layer per level, in elevation order, so Layers[0] below is 1F.
                    model.ProjLayerMgr.ModifyAllLayers(levels.Select(l => new Layer { Id = Guid.NewGuid(), RvtId = l.Id.IntegerValue.ToString(), Name = l.Name, Height = 3000 }).ToList());
                    var components = model.ModelComponentManager;
                    foreach (var wall in new FilteredElementCollector(session.Document).OfClass(typeof(Wall)).Cast<Wall>())
                    {
                        // Each wall goes on the layer whose RvtId is its level's id; Single throws
                        // if a wall's level has no layer.
                        var storey = model.ProjLayerMgr.Layers.Single(l => l.RvtId == wall.LevelId.IntegerValue.ToString()).Id;
                        // Every wall gets a define of its own on its layer, so 1F and 2F walls are
                        // told apart by layer.
                        components.AddComponentInstance(components.CreateComponentInstance(wall.UniqueId, components.CreateComponentDefine("墙 200", storey, ComponentType.Qiang)));
                    }
                    var firstFloor = model.ProjLayerMgr.Layers[0].Id;
                    var search = MefContainer.Container.GetExportedValue<ExternalWallsSearchHelper>();
                    // Only the walls of 1F are searched, which is why four and not eight are
                    // expected.
                    var walls = search.GetWallDatas(session.Document, model.ModelDoc, null, search.GetWalls(model.ModelDoc, firstFloor));
                    // Every found wall is kept as exterior on 1F.
                    var exterior = walls.Select(w => new WallExtraData { WallUniqueId = w.UniqueId, DocumentModel = w.DocumentModel, UsedLayerId = firstFloor, IsExterior = true }).ToList();
                    // One layer entry for 1F with the exterior walls and an empty list of other
                    // walls.
                    search.SaveWallExtraDatasForDocumentModelAndCurrentLayer(new List<WallExtraDataLayer>
                    {
                        new WallExtraDataLayer { UsedLayerId = firstFloor, ExteriorWallExtraDatas = exterior, WallExtraDatas = new List<WallExtraData>() }
                    }, model.ModelDoc, firstFloor);
                    // Sorted so the comparison after reopening does not depend on the order walls
                    // are returned.
                    kept = walls.Select(w => w.UniqueId).OrderBy(id => id).ToArray();
                    Assert.Equal(4, kept.Length);
                    Assert.True(session.Document.Save());
                }

                using (var session = new Session())
                {
                    var model = session.Open(_path);
                    var firstFloor = model.ProjLayerMgr.Layers[0];
                    // The reopened ExternalWallInfo is keyed by the reopened layer object; the
                    // walls' RvtIds, sorted, must equal the kept ids.
                    Assert.Equal(kept, model.ExternalWallsWithLayersManager.ExternalWallInfo[firstFloor].WallData.Select(d => d.WallInstance.RvtId).OrderBy(id => id));
                    // Each boundary segment's single curve is traced to its element, whose
                    // UniqueId must be one of the kept walls.
                    var boundary = new WaiQiangZhuangShiCreationCommand.WaiQiangBoundary(firstFloor).BoundarySegments.Values.Select(c => session.Document.GetElement(c.Single().GetNativeElementId()).UniqueId);
                    Assert.Equal(kept, boundary.OrderBy(id => id));
                }
            }
        }

        /// <summary>
        /// A group made and kept before any member was added to it (its members are saved as an empty text).
        /// </summary>
        [Fact]
        public void AGroupWithoutMembersComesBackWhenTheDocumentIsOpenedAgain()
        {
            using (AclService.GrantForTest(AclService.MeasureKey, AclService.TheFilterKey))
            {
                Guid groupId;
                using (var session = new Session())
                {
                    var model = session.Open(_path);
                    var level = new FilteredElementCollector(session.Document).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).First();
                    var storey = new Layer { Id = Guid.NewGuid(), RvtId = level.Id.IntegerValue.ToString(), Name = level.Name, Height = 3000 };
                    model.ProjLayerMgr.ModifyAllLayers(new List<Layer> { storey });
                    // The group is added with no members ever given to it.
                    var group = model.ModelComponentManager.CreateGroupDefine("组1", storey.Id);
                    model.ModelComponentManager.AddGroupDefine(group);
                    groupId = group.Id;
                    Assert.True(session.Document.Save());
                }

                using (var session = new Session())
                {
                    var model = session.Open(_path);
                    // The empty member text must read back as an empty list.
                    Assert.Empty(model.ModelComponentManager.GetGroupDefine(groupId).Members);
                }
            }
        }

        /// <summary>
        /// A project file written before the floors kept their view range (its floor table has no view-range columns).
        /// </summary>
        [Fact]
        public void AProjectFileWhoseFloorsHaveNoViewRangeOpensWithItsFloors()
        {
            using (AclService.GrantForTest(AclService.MeasureKey, AclService.TheFilterKey))
            {
                Guid[] floors;
                using (var session = new Session())
                {
                    var model = session.Open(_path);
                    var levels = new FilteredElementCollector(session.Document).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).ToList();
                    var storeys = levels.Select(l => new Layer { Id = Guid.NewGuid(), RvtId = l.Id.IntegerValue.ToString(), Name = l.Name, Level = l.Elevation * 304.8, Height = 3000 }).ToList();
                    model.ProjLayerMgr.ModifyAllLayers(storeys);
                    floors = storeys.Select(l => l.Id).ToArray();
                    Assert.True(session.Document.Save());
                }
                // The saved project file is opened directly as SQLite after the session has shut
                // down.
                using (var db = new DbOperator(Path.Combine(_folder, "demo.bimc"), null, null, DbCategory.SQLite))
                {
                    db.Open();
                    // Copies the rows with only these ten columns into a new table, then puts it
                    // in place of ProjectLayer, so the file looks as if written before the
                    // view-range columns.
                    db.ExecuteSQL("CREATE TABLE OldLayer AS SELECT Id, RvtId, Name, Level, Height, Area, ConnectAmount, StandardLayer, Instruction, IsBase FROM ProjectLayer");
                    db.ExecuteSQL("DROP TABLE ProjectLayer");
                    db.ExecuteSQL("ALTER TABLE OldLayer RENAME TO ProjectLayer");
                }

                using (var session = new Session())
                {
                    var model = session.Open(_path);
                    // All floors must come back with the same Ids in the same order.
                    Assert.Equal(floors, model.ProjLayerMgr.Layers.Select(l => l.Id));
                }
            }
        }

        /// <summary>
        /// The statistics filter set to take one task (施工任务) of the project.
        /// </summary>
        [Fact]
        public void ATaskTimeFilterComesBackOnItsTaskWhenTheDocumentIsOpenedAgain()
        {
            using (AclService.GrantForTest(AclService.MeasureKey, AclService.TheFilterKey))
            {
                using (var session = new Session())
                {
                    var model = session.Open(_path);
                    // The time is made without components; only its use as a filter key is
                    // checked.
                    var stage = model.ComponentTimeManager.CreateComponentTime();
                    stage.Name = "主体";
                    var statistics = model.StatisticsFilterManager;
                    statistics.Option.UseTimeFilter = true;
                    // Task is chosen as the filter type and this time is switched on in the Task
                    // filter.
                    statistics.Option.TimeFilterOption.FilterType = TimeFilterType.Task;
                    ((TaskTimeFilter)statistics.GetTimeFilter(TimeFilterType.Task)).TaskFilter[stage] = true;
                    Assert.True(session.Document.Save());
                }

                using (var session = new Session())
                {
                    var model = session.Open(_path);
                    var stage = model.ComponentTimeManager.ComponentTimes.Single();
                    var filter = ((TaskTimeFilter)model.StatisticsFilterManager.GetTimeFilter(TimeFilterType.Task)).TaskFilter;
                    // The reopened filter's key must be the reopened time object, not a separate
                    // one.
                    Assert.Same(stage, filter.Single().Key);
                    Assert.True(filter[stage]);
                }
            }
        }

        [Fact]
        public void AProjectFileOfANewerVersionIsRefused()
        {
            // The same project file a save in this folder writes.
            string bimc = Path.Combine(_folder, "demo.bimc");
            using (AclService.GrantForTest(AclService.MeasureKey, AclService.TheFilterKey))
            {
                using (var session = new Session())
                {
                    var model = session.Open(_path);
                    // A group number is added so the saved file holds something that must not be
                    // loaded.
                    model.GroupNumberManager.GroupNumbers.Add(new GroupNumber { Name = "A区" });
                    session.Document.Save();
                }
                using (var db = new DbOperator(bimc, null, null, DbCategory.SQLite))
                {
                    db.Open();
                    // With no WHERE every version row gets a year one past the program's own,
                    // making the file newer than the program.
                    db.ExecuteSQL("UPDATE t_Project_Version SET Year = " + (CoreSetting.ProjectVersion.Year + 1));
                }

                using (var session = new Session())
                {
                    var model = session.Open(_path);
                    // None of the saved group numbers appear, which is how the refusal shows in
                    // the reopened model.
                    Assert.Empty(model.GroupNumberManager.GroupNumbers);
                }
            }
        }
    }
}
