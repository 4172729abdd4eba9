using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.ExteriorWallDatas;
using BriraLin.RAC.Tests;
using BriraLin.RAC.UserInterfaces.Common.Utils;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Services;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Creators.Tests
{
    /// <summary>
    /// 查找外墙's 手动设定 on 1F, 选中的墙设为外墙 ticked, the interior wall selected in the host. The window's view model
    /// holds WPF types (its colours), which Mono can't load: its selection handler's steps are run here as it runs them
    /// on the add-in's watcher (told by the host's idle time): the storey's walls among the selection, read through the
    /// search helper with their records as the judgement left them, marked by hand, kept through the helper as 确定 keeps;
    /// the grid's 外墙 and 手动 columns (WallData.IsExterior, ManualSet) show the marks.
    /// </summary>
    public class ManualExteriorWallTests
    {
        private const string Model = @"<model title='Manual' units='mm'><level id='L1' name='1F' elevation='0'/><level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/><wallType id='IT' name='隔墙 100' width='100'/>
  <wall type='WT' level='L1' topLevel='L2' start='0,0' end='8000,0'/><wall type='WT' level='L1' topLevel='L2' start='8000,0' end='8000,5000'/>
  <wall type='WT' level='L1' topLevel='L2' start='8000,5000' end='0,5000'/><wall type='WT' level='L1' topLevel='L2' start='0,5000' end='0,0'/>
  <wall type='IT' level='L1' topLevel='L2' start='4000,0' end='4000,5000'/></model>";

        [Fact]
        public void AWallSelectedWithExteriorTickedIsMarkedByHandAndKept()
        {
            using (var addIn = new TheAddIn())
            {
                addIn.Open(Model);
                var storey = addIn.Model.ProjLayerMgr.Layers.Single(l => l.Name == "1F");
                var search = addIn.Get<ExternalWallsSearchHelper>();
                var walls = search.GetWallDatas(null, addIn.Model.ModelDoc, null, search.GetWalls(addIn.Model.ModelDoc, storey.Id));
                var records = walls.Select(w => w.WallExtraData = new WallExtraData { WallUniqueId = w.UniqueId, DocumentModel = w.DocumentModel, UsedLayerId = storey.Id, IsExterior = w.Type == "墙 200" }).ToList();
                var watcher = addIn.Get<SelectionChangedWatcher>();
                watcher.SelectionChanged += (sender, e) =>
                {
                    foreach (var wall in walls.Where(w => watcher.SelectedElementIds.Any(id => id.IntegerValue == w.Id.IntegerValue)))
                    {
                        wall.ManualSetWallExterior(true);
                    }
                    search.SaveWallExtraDatasForDocumentModelAndCurrentLayer(new List<WallExtraDataLayer> { new WallExtraDataLayer { UsedLayerId = storey.Id,
                        ExteriorWallExtraDatas = new List<WallExtraData>(), WallExtraDatas = records } }, addIn.Model.ModelDoc, storey.Id);
                };
                var interior = walls.Single(w => w.Type == "隔墙 100");
                addIn.Host.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(interior.Id.IntegerValue) });
                UIHost.DoIdle();

                Assert.True(walls.All(w => w.IsExterior) && interior.ManualSet);
                Assert.Equal(walls.Select(w => w.UniqueId).OrderBy(u => u), addIn.Model.ExternalWallsWithLayersManager.ExternalWallInfo.Single(i => i.Key.Id == storey.Id).Value.WallData.Select(d => d.WallUniqueId).OrderBy(u => u));
            }
        }

        /// <summary>
        /// The project saved with 1F's four outer walls kept, the add-in started again and the model opened: the window's
        /// records of 1F are read as its view model reads them (a storey with none yet in the session), the rows take
        /// theirs as ReadDatas gives them, the interior wall gets a record as SetTheWallExterior makes one, is marked by
        /// hand and kept through the helper; 1F keeps the five.
        /// </summary>
        [Fact]
        public void InAReopenedProjectAWallMarkedByHandIsKeptBesideTheStoreysKeptWalls()
        {
            var folder = Path.Combine(Path.GetTempPath(), "manual-" + Guid.NewGuid().ToString("N"));
            var path = Path.Combine(Directory.CreateDirectory(folder).FullName, "manual.xml");
            File.WriteAllText(path, Model);
            try
            {
                using (var addIn = new TheAddIn())
                {
                    var document = addIn.Host.OpenAndActivateDocument(path).Document;
                    var storey = addIn.Model.ProjLayerMgr.Layers.Single(l => l.Name == "1F");
                    var search = addIn.Get<ExternalWallsSearchHelper>();
                    var walls = search.GetWallDatas(null, addIn.Model.ModelDoc, null, search.GetWalls(addIn.Model.ModelDoc, storey.Id));
                    var records = walls.Select(w => new WallExtraData { WallUniqueId = w.UniqueId, DocumentModel = w.DocumentModel, UsedLayerId = storey.Id, IsExterior = w.Type == "墙 200" }).ToList();
                    search.SaveWallExtraDatasForDocumentModelAndCurrentLayer(new List<WallExtraDataLayer> { new WallExtraDataLayer { UsedLayerId = storey.Id,
                        ExteriorWallExtraDatas = new List<WallExtraData>(), WallExtraDatas = records } }, addIn.Model.ModelDoc, storey.Id);
                    Assert.True(document.Save());
                }
                using (var addIn = new TheAddIn())
                {
                    addIn.Host.OpenAndActivateDocument(path);
                    var storey = addIn.Model.ProjLayerMgr.Layers.Single(l => l.Name == "1F");
                    var search = addIn.Get<ExternalWallsSearchHelper>();
                    var records = search.ReadWallExtraDatasForDocumentModelAndCurrentLayer(addIn.Model.ModelDoc, storey.Id);
                    var walls = search.GetWallDatas(null, addIn.Model.ModelDoc, null, search.GetWalls(addIn.Model.ModelDoc, storey.Id));
                    foreach (var wall in walls)
                    {
                        wall.WallExtraData = records.FirstOrDefault(e => e.ID == wall.DocumentModel && e.WallUniqueId == wall.UniqueId);
                    }
                    var interior = walls.Single(w => w.Type == "隔墙 100");
                    Assert.Equal(walls.Where(w => w != interior).Select(w => w.UniqueId), walls.Where(w => w.IsExterior).Select(w => w.UniqueId));
                    interior.WallExtraData = new WallExtraData { DocumentModel = interior.DocumentModel, WallUniqueId = interior.UniqueId, UsedLayerId = storey.Id, Wall = interior.Wall };
                    records.Add(interior.WallExtraData);
                    interior.ManualSetWallExterior(true);
                    search.SaveWallExtraDatasForDocumentModelAndCurrentLayer(new List<WallExtraDataLayer> { new WallExtraDataLayer { UsedLayerId = storey.Id,
                        ExteriorWallExtraDatas = new List<WallExtraData>(), WallExtraDatas = records } }, addIn.Model.ModelDoc, storey.Id);

                    Assert.Equal(walls.Select(w => w.UniqueId).OrderBy(u => u), addIn.Model.ExternalWallsWithLayersManager.ExternalWallInfo.Single(i => i.Key.Id == storey.Id).Value.WallData.Select(d => d.ExteriorWall.UniqueId).OrderBy(u => u));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
