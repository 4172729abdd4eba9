/*
 * Tests ExternalWallsSearchHelper, the service that reads a storey's rooms and walls and saves its
 * exterior-wall data. The constructor writes the model to a temp XML file and opens it. It builds
 * the MEF container the helper is resolved from and registers the Revit model. It adds a 1F layer
 * and maps every wall, including the 2F one, as a Qiang on that layer. The tests then read
 * contours, walls and wall data and save layers. They check what ExternalWallsWithLayersManager
 * keeps for the storey. The "MefContainer" collection keeps these tests, which set the static
 * container, from running in parallel with others in that collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.GeometryCalculator;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.ExteriorWallDatas;
using BriraLin.RAC.Impl.CalculateEngine;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Services;
using BriraLin.RvtWrapper.Core.DB;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Creators.Tests
{
    /// <summary>
    /// The exterior-wall window's storey data (its view model holds WPF windows, which Mono can't
    /// load; it reads and keeps through the search helper): two rooms side by side in a
    /// 6000 x 4000 box split by a wall at 3000; a wall on 2F belongs to no room of 1F.
    /// </summary>
    [Collection("MefContainer")]
    public class ExteriorWallSearchTests : IDisposable
    {
        /// <summary>
        /// S, E, N and W enclose a 6000 x 4000 mm box, and M splits it at x = 3000. The two rooms
        /// are the 3000 x 4000 halves. U is the only wall on 2F.
        /// </summary>
        private const string Model = @"<model title='Rooms' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wall id='S' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>
  <wall id='E' type='WT' level='L1' topLevel='L2' start='6000,0' end='6000,4000'/>
  <wall id='N' type='WT' level='L1' topLevel='L2' start='6000,4000' end='0,4000'/>
  <wall id='W' type='WT' level='L1' topLevel='L2' start='0,4000' end='0,0'/>
  <wall id='M' type='WT' level='L1' topLevel='L2' start='3000,0' end='3000,4000'/>
  <wall id='U' type='WT' level='L2' start='0,0' end='6000,0' height='3000'/>
  <room level='L1' number='1'><loop>0,0 3000,0 3000,4000 0,4000</loop></room>
  <room level='L1' number='2'><loop>3000,0 6000,0 6000,4000 3000,4000</loop></room>
</model>";

        /// <summary>
        /// A GUID makes the file name unique for each test instance. Dispose deletes the file.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        private readonly Autodesk.Revit.DB.Document document;
        private readonly IDocument wrapped;
        private readonly IRevitModel model;
        private readonly ExternalWallsSearchHelper search;
        private readonly Layer storey;

        public ExteriorWallSearchTests()
        {
            File.WriteAllText(path, Model);
            document = new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(path);
            var wrappers = typeof(BriraLin.RvtWrapper.DB.Document).Assembly;
            // The container is a static property, so Dispose sets it back to null.
            MefContainer.Container = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(CalculationManager).Assembly),
                new TypeCatalog(wrappers.GetType("BriraLin.RvtWrapper.Creation.CreationApplication"),
                    typeof(BriraLin.RvtWrapper.Utilities.GeometryCreationUtilities), typeof(BriraLin.RvtWrapper.Utilities.FeetUtils),
                    typeof(ExternalWallsSearchHelper))));
            var models = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            wrapped = new BriraLin.RvtWrapper.DB.Document(document);
            models.CheckRevitModelOrCreate(wrapped);
            model = models.ActiveRevitModel;
            var level = wrapped.GetAllElements().OfType<ILevel>().Single(l => l.Name == "1F");
            // RvtId is the level's integer id as a string, so the storey can be matched to its
            // Revit level.
            storey = new Layer { Id = Guid.NewGuid(), Name = "1F", RvtId = level.Id.IntegerValue.ToString() };
            model.ProjLayerMgr.Layers.Add(storey);
            var components = model.ModelComponentManager;
            // U is also mapped onto the 1F layer here. The expected walls at 351 show it is still
            // left out.
            foreach (var wall in wrapped.GetAllElements().OfType<IWall>())
            {
                components.AddComponentInstance(components.CreateComponentInstance(wall.UniqueId, components.CreateComponentDefine(wall.Name, storey.Id, ComponentType.Qiang)));
            }
            search = MefContainer.Container.GetExportedValue<ExternalWallsSearchHelper>();
        }

        public void Dispose()
        {
            MefContainer.Container = null;
            document.Close(false);
            File.Delete(path);
        }

        /// <summary>
        /// Converts feet to millimetres, rounded. For example, a wall from (0,0) to (6000/304.8,0)
        /// gives "0,0-6000,0".
        /// </summary>
        private static string Ends(WallData wall) =>
            Math.Round(wall.StartPoint.X * 304.8) + "," + Math.Round(wall.StartPoint.Y * 304.8) + "-" + Math.Round(wall.EndPoint.X * 304.8) + "," + Math.Round(wall.EndPoint.Y * 304.8);

        [Fact]
        public void TheStoreysRoomsAndWallsAreReadWithWhatWasKeptAndItsExteriorWallsAreKeptForIt()
        {
            Assert.Equal(2, search.GetRoomContours(wrapped, storey.Id).Count);
            var walls = search.GetWalls(wrapped, storey.Id);
            // S is the only 1F wall ending at (6000,0). U ends there too, so Single here also
            // checks that GetWalls leaves U out.
            var south = walls.Single(w => w.Name == "墙 200" && Math.Round(((ILocationCurve)w.Location).Curve.GetEndPoint(1).X * 304.8) == 6000 && Math.Round(((ILocationCurve)w.Location).Curve.GetEndPoint(1).Y * 304.8) == 0);
            var kept = new WallExtraData { WallUniqueId = south.UniqueId, IsExterior = true, UsedLayerId = storey.Id };

            var datas = search.GetWallDatas(document, wrapped, new List<WallExtraData> { kept }, walls);

            // Five walls of 1F, with no duplicate "0,0-6000,0" from U.
            Assert.Equal(new[] { "0,0-6000,0", "0,4000-0,0", "3000,0-3000,4000", "6000,0-6000,4000", "6000,4000-0,4000" }, datas.Select(Ends).OrderBy(s => s).ToArray());
            // GetWallDatas attaches the kept entry to the south wall's data and sets the entry's
            // Wall to that wall.
            Assert.Same(kept, datas.Single(d => d.Wall == south).WallExtraData);
            Assert.Same(south, kept.Wall);
            Assert.Equal(1, datas.Count(d => d.WallExtraData != null));

            var middle = datas.Single(d => Ends(d) == "3000,0-3000,4000");
            // The layer lists the south wall as exterior and also carries the middle wall as
            // interior.
            var layers = new List<WallExtraDataLayer>
            {
                new WallExtraDataLayer
                {
                    UsedLayerId = storey.Id,
                    ExteriorWallExtraDatas = new List<WallExtraData> { kept },
                    WallExtraDatas = new List<WallExtraData> { kept, new WallExtraData { WallUniqueId = middle.UniqueId, IsExterior = false } }
                }
            };
            search.SaveWallExtraDatasForDocumentModelAndCurrentLayer(layers, wrapped, storey.Id);

            var saved = model.ExternalWallsWithLayersManager.ExternalWallInfo[storey];
            // Only the exterior entry is saved for the storey, and saving marks the storey as
            // done. The saved entry's WallInstance points at the south wall.
            Assert.True(saved.HasExecuted);
            Assert.Same(kept, saved.WallData.Single());
            Assert.Equal(south.UniqueId, kept.WallInstance.RvtId);
        }

        [Fact]
        public void TheJudgementByRoomsKeepsTheFourOuterWallsAndLeavesTheWallBetweenTheRoomsOut()
        {
            // Passing null as the kept list means no wall data carries a WallExtraData.
            var rooms = search.GetRoomContours(wrapped, storey.Id);
            var datas = search.GetWallDatas(document, wrapped, null, search.GetWalls(wrapped, storey.Id));
            var layer = new WallExtraDataLayer { UsedLayerId = storey.Id, ExteriorWallExtraDatas = new List<WallExtraData>(), WallExtraDatas = new List<WallExtraData>() };
            foreach (var wall in datas)
            {
                // As the window's IsEightNeighbourhood/CheckWallPointInRoom: interior where the location line's
                // midpoint is in two rooms of the wall's level.
                var line = ((ILocationCurve)wall.Wall.Location).Curve;
                // The midpoint of the location line. For M, this is (3000,0) and (3000,4000)
                // giving (3000,2000), on the edge the two rooms share.
                var middle = line.GetEndPoint(0).Add(line.GetEndPoint(1)).Divide(2);
                // A room counts only if its level elevation is within 0.015 of the wall's bottom
                // and contains the midpoint.
                var interior = rooms.Count(r => Math.Abs(r.Room.Level.Elevation - wall.WallBottom) < 0.015
                    && SpacialCalculateAdapter.GeometryCalculator.IsPointInCurves(r.Room.BoundaryLines, middle)) >= 2;
                layer.WallExtraDatas.Add(new WallExtraData { WallUniqueId = wall.UniqueId, IsExterior = !interior });
            }

            search.SaveWallExtraDatasForDocumentModelAndCurrentLayer(new List<WallExtraDataLayer> { layer }, wrapped, storey.Id);

            // The walls saved for the storey, read by their exterior wall's UniqueId.
            var kept = model.ExternalWallsWithLayersManager.ExternalWallInfo[storey].WallData.Select(d => d.ExteriorWall.UniqueId);
            // The four perimeter walls are expected, and M is left out.
            Assert.Equal(new[] { "0,0-6000,0", "0,4000-0,0", "6000,0-6000,4000", "6000,4000-0,4000" },
                datas.Where(d => kept.Contains(d.UniqueId)).Select(Ends).OrderBy(s => s).ToArray());
        }
    }
}
