/*
 * Lays out constructional columns for walls registered as Qiang components, then checks where the
 * columns land. The first class calls GouZaoZhuLayoutDialog.Layout on a document it opens itself;
 * the window tests go through the add-in's provider and run RuleGouZaoZhuCount once per wall. Both
 * paths take GouZaoZhuSizeData rules built by Rule and yield GouZaoZhuLayoutInfo records. At turns
 * each record into a rounded millimetre string, so results compare as sorted text. xUnit runs the
 * first class's constructor afresh for each test, and Dispose removes that test's model file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Impl.DataManager.ComponentManager;
using BriraLin.RAC.Tests;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.ViewModels;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Creators.Tests
{
    /// <summary>
    /// Constructional columns laid out by the GZZ dialog's rules on a stand-in model: a 200 wall
    /// along x meets a 200 wall at its start (a corner) and 100 partitions at 3000 and 4500 (T
    /// junctions); the one at 3000 ends in a 900 door of the long wall.
    /// </summary>
    public class GouZaoZhuLayoutTests : IDisposable
    {
        /// <summary>
        /// The storeys are 3000 apart, which is the column height the first test expects. W1 and W2
        /// share the point 0,0, and W3 and W4 start on W1.
        /// </summary>
        private const string Model = @"<model title='GZZ' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wallType id='PT' name='隔墙 100' width='100'/>
  <family name='单扇门' category='OST_Doors'>
    <symbol id='D' name='900x2100'><param name='宽度' value='900' type='length'/><param name='高度' value='2100' type='length'/></symbol>
  </family>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L1' topLevel='L2' start='0,0' end='0,4000'/>
  <wall id='W3' type='PT' level='L1' topLevel='L2' start='4500,0' end='4500,4000'/>
  <wall id='W4' type='PT' level='L1' topLevel='L2' start='3000,0' end='3000,4000'/>
  <door id='D1' type='D' host='W1' level='L1' at='3000,0' sill='0'/>
</model>";

        /// <summary>
        /// Shared by every test instance; the ICreationApplication and IFeetUtils used below are
        /// exported from it.
        /// </summary>
        private static readonly CompositionContainer Wrappers = StandInProject.Wrappers;

        /// <summary>
        /// A new Guid per instance gives each test its own model file.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        private readonly GouZaoZhuLayoutDialog dialog;

        public GouZaoZhuLayoutTests()
        {
            // The file has to exist before OpenDocumentFile reads it, so it is written first.
            File.WriteAllText(path, Model);
            IDocument document = new BriraLin.RvtWrapper.ApplicationServices.Application(new Autodesk.Revit.ApplicationServices.Application()).OpenDocumentFile(path);
            var creation = Wrappers.GetExportedValue<ICreationApplication>();
            var components = new ModelComponentManager(null);
            // One define, with a fresh Guid as its layer id, is shared by every wall, so all four
            // walls are the same Qiang kind.
            var define = new ModelDefine(null, Guid.NewGuid(), ComponentType.Qiang);
            // Only wall instances, not wall types, become components; the door stays unregistered.
            foreach (IElement wall in creation.NewCollector(document).OfCategory(BuiltInCategory.OST_Walls).WhereElementIsNotElementType().ToElements())
            {
                components.AddComponentInstance(new ModelInstance { ComponentDef = define, Instance = wall, RvtId = wall.UniqueId });
            }
            // FeetUtils is set in the initializer, before any test calls Layout.
            dialog = new GouZaoZhuLayoutDialog(null, components) { FeetUtils = Wrappers.GetExportedValue<IFeetUtils>() };
        }

        /// <summary>
        /// Deletes only the model file.
        /// </summary>
        public void Dispose() => File.Delete(path);

        /// <summary>
        /// Takes walls whose thickness lies between more and less: Rule(180, 250) takes the 200
        /// walls, and Rule(80, 120) takes the 100 partitions. Each layout info copies the size
        /// fields, as the first test asserts.
        /// </summary>
        internal static GouZaoZhuSizeData Rule(double more, double less, bool isLayout = true) => new GouZaoZhuSizeData
        {
            IsLayout = isLayout, WallThickMore = more, WallThickLess = less,
            WallWidth = "240", WallLength = "240", BianHao = "GZ1", Material = "C20", MaYaChaLength = 60,
        };

        /// <summary>
        /// Multiplies the feet-based point by 304.8 and rounds to whole millimetres: an x of
        /// 6000/304.8 ≈ 19.685 ft prints as 6000.
        /// </summary>
        internal static string At(GouZaoZhuLayoutInfo info) =>
            Math.Round(info.LayoutPoint.X * 304.8) + "," + Math.Round(info.LayoutPoint.Y * 304.8);

        [Fact]
        public void ColumnsStandAtWallEndsAndJunctionsOnceEachButNotInTheDoor()
        {
            // The expected points are the free ends of W1 and W2, their shared corner 0,0 (once
            // only), and the T at 4500,0. The T at 3000,0, in the door, is left out.
            var infos = dialog.Layout(new[] { Rule(180, 250) });

            Assert.Equal(new[] { "0,0", "0,4000", "4500,0", "6000,0" }, infos.Select(At).OrderBy(p => p).ToArray());
            // Layout also keeps its result on the dialog as the very same list.
            Assert.Same(infos, dialog.LayoutInfos);
            // Height is rounded to three places because it comes from levels in feet; 3000.0 is
            // the gap from 1F to 2F.
            Assert.All(infos, i => Assert.Equal(new object[] { "240", "240", "GZ1", "C20", 60.0, 3000.0 },
                new object[] { i.Width, i.Length, i.BianHao, i.Material, i.MaYaChaLength, Math.Round(i.Height, 3) }));
            // The end of W1, along x, has angle 0; the end of W2, along y, has π/2.
            Assert.Equal(0.0, infos.Single(i => At(i) == "6000,0").Angle, 9);
            Assert.Equal(Math.PI / 2, infos.Single(i => At(i) == "0,4000").Angle, 9);
        }

        [Fact]
        public void OnlyWallsInTheRangeOfARuleToBeLaidOutGetColumns()
        {
            // With IsLayout false the rule is skipped even though its range covers the walls.
            Assert.Empty(dialog.Layout(new[] { Rule(180, 250, isLayout: false) }));

            // The range 80 to 120 matches only W3 and W4, so the 200 walls get no columns.
            var partitionOnly = dialog.Layout(new[] { Rule(80, 120) });

            // Both ends of each partition come back, 3000,0 included.
            Assert.Equal(new[] { "3000,0", "3000,4000", "4500,0", "4500,4000" }, partitionOnly.Select(At).OrderBy(p => p).ToArray());
            // ParentWall is the registered wall component, so its type is the define's Qiang.
            Assert.All(partitionOnly, i => Assert.Equal(ComponentType.Qiang, i.ParentWall.ComponentType));
        }
    }

    /// <summary>
    /// The automatic column window's storey and walls in the add-in, through the provider it imports
    /// from the add-in's container: walls on 1F (whose plan is the active view) and on 2F.
    /// </summary>
    public class GouZaoZhuWindowTests
    {
        [Fact]
        public void TheWindowLaysOutTheWallsOfTheActiveViewsStorey()
        {
            using (var addIn = new TheAddIn())
            {
                addIn.Open(@"<model title='GZZ' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L1' topLevel='L2' start='0,0' end='0,4000'/>
  <wall id='W3' type='WT' level='L2' height='3000' start='0,0' end='6000,0'/>
</model>");
                // Map returns the wall components; the first two, W1 and W2, are the walls on 1F.
                var walls = addIn.Map(Tuple.Create("墙", ComponentType.Qiang));
                var provider = addIn.Get<IBaseCommonProvider>();

                Assert.Equal(new[] { "1F", "2F" }, provider.LayerData.Layers.Select(l => l.LayerName));
                // The active view's plan is on 1F, so this storey is 1F.
                string storey = provider.GetCurrentLayer();
                Assert.Equal("1F", storey);
                // Only that storey's walls come back, which leaves out W3 on 2F.
                Assert.Equal(walls.Take(2), provider.GetAllQiTiWallsInLayer(provider.GetAllLayers().Single(l => l.LayerName == storey)));
            }
        }

        /// <summary>The window's count step on each wall of a storey, the same rectangle of walls on 1F and on 2F.</summary>
        [Fact]
        public void EachStoreysWallsGetColumnsAtTheirCornersOnThatStorey()
        {
            using (var addIn = new TheAddIn())
            {
                // Two identical 6000 by 4000 rectangles. The 2F walls are 2800 high, matching the
                // 2800 level gap, so every column expects the same height.
                Autodesk.Revit.DB.Document document = addIn.Open(@"<model title='GZZ' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='2800'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L1' topLevel='L2' start='6000,0' end='6000,4000'/>
  <wall id='W3' type='WT' level='L1' topLevel='L2' start='6000,4000' end='0,4000'/>
  <wall id='W4' type='WT' level='L1' topLevel='L2' start='0,4000' end='0,0'/>
  <wall id='W5' type='WT' level='L2' height='2800' start='0,0' end='6000,0'/>
  <wall id='W6' type='WT' level='L2' height='2800' start='6000,0' end='6000,4000'/>
  <wall id='W7' type='WT' level='L2' height='2800' start='6000,4000' end='0,4000'/>
  <wall id='W8' type='WT' level='L2' height='2800' start='0,4000' end='0,0'/>
</model>");
                addIn.Map(Tuple.Create("墙", ComponentType.Qiang));
                var provider = addIn.Get<IBaseCommonProvider>();

                foreach (var storey in provider.GetAllLayers())
                {
                    var columns = provider.GetAllQiTiWallsInLayer(storey).SelectMany(wall =>
                    {
                        // Each wall gets its own count, seeded with an info that holds only the
                        // wall; DoExcute runs before LayoutInfos is read.
                        var count = new RuleGouZaoZhuCount(provider, document, new GouZaoZhuLayoutInfo { ModelInstance = wall }) { LayoutRuleData = GouZaoZhuLayoutTests.Rule(180, 250) };
                        count.DoExcute();
                        return count.LayoutInfos;
                    }).ToList();

                    // Each corner is shared by two walls, yet it appears once across all the
                    // walls' results: four columns per storey.
                    Assert.Equal(new[] { "0,0", "0,4000", "6000,0", "6000,4000" }, columns.Select(GouZaoZhuLayoutTests.At).OrderBy(p => p).ToArray());
                    // Each column's parent wall lies on the storey being counted.
                    Assert.All(columns, c => Assert.Equal((storey.Id, 2800.0), (c.ParentWall.ComponentDef.LayerId, Math.Round(c.Height, 3))));
                }
            }
        }
    }
}
