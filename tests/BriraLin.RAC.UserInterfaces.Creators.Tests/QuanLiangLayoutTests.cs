/*
 * Lays out QuanLiang members over a two-wall model and checks both the layout data and what the
 * creation service builds from it. The constructor registers every wall of the opened document as
 * a Qiang component on storey 1F. It then wires a provider and the singleton creation service to
 * this test's project. Each test sets the project's rule list and asks the provider's AutoLayout
 * for infos. The first test also passes them through the resource provider, QueueWall,
 * ShouldCreateFamilyTypes and TriggerStartEvent, then reads the created component and family
 * instance back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataContract.AutoLayoutDataContract;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Core.AutoLayoutManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.QuanLiangCommands;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Models;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Creators.Tests
{
    /// <summary>
    /// Ring beams laid out by the project's rules on a stand-in model, through the providers the
    /// ring-beam screen calls and the service the ring-beam command creates with: a 240 wall along
    /// x (3000 high) and a 120 partition; the model has a beam family.
    /// </summary>
    public class QuanLiangLayoutTests : IDisposable
    {
        private const string Model = @"<model title='QL' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 240' width='240'/>
  <wallType id='PT' name='隔墙 120' width='120'/>
  <family name='混凝土-矩形梁' category='OST_StructuralFraming'>
    <symbol id='B' name='250x500'><param name='b' value='250' type='length'/><param name='h' value='500' type='length'/></symbol>
  </family>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>
  <wall id='W2' type='PT' level='L1' topLevel='L2' start='0,0' end='0,4000'/>
</model>";

        /// <summary>
        /// Static, so one container serves every test of the class; FeetUtils and
        /// ICreationApplication are read from it rather than from the project's global container.
        /// </summary>
        private static readonly CompositionContainer Wrappers = StandInProject.Wrappers;

        private readonly StandInProject project = new StandInProject(Model);
        private readonly IDocument document;
        private readonly IModelComponentManager components;
        private readonly IAutoLayoutDataManager projectRules;
        private readonly BaseCommonProvider provider;
        /// <summary>
        /// GetInstence returns one service shared by every test, so the constructor clears what it
        /// created before and points it at this test's component manager and helpers.
        /// </summary>
        private readonly QuanLiangLayoutThreadService creation = QuanLiangLayoutThreadService.GetInstence();
        private readonly IFeetUtils feet = Wrappers.GetExportedValue<IFeetUtils>();

        public QuanLiangLayoutTests()
        {
            document = project.Wrapped;
            components = project.Model.ModelComponentManager;
            projectRules = project.Model.AutoLayoutDataManager;
            var creationApplication = Wrappers.GetExportedValue<ICreationApplication>();
            var layerId = project.Storey("1F").Id;
            // Every non-type wall element, here W1 and W2, becomes a Qiang component with an empty
            // child list; the first test later expects the created beam's id to be the only entry
            // of that list.
            foreach (IElement wall in creationApplication.NewCollector(document).OfCategory(BuiltInCategory.OST_Walls).WhereElementIsNotElementType().ToElements())
            {
                var define = new ModelDefine(null, layerId, ComponentType.Qiang) { Name = wall.Name };
                components.AddComponentInstance(new ModelInstance { ComponentDef = define, Instance = wall, RvtId = wall.UniqueId, ChildrenIds = new List<Guid>() });
            }
            provider = new BaseCommonProvider { RevitModelMgr = project.Models, FeetUtils = feet, CreationApplication = creationApplication };
            creation.ClearCreated();
            creation.ModelComponentManager = components;
            creation.FeetUtils = feet;
            creation.CreationApplication = creationApplication;
        }

        public void Dispose() => project.Dispose();

        /// <summary>
        /// Builds a rule with fixed number QL1 and material C20, which the first test reads back as
        /// the beam define's Name and Remark; width and height are text, so an expression such as
        /// W+60 or a null height can be passed.
        /// </summary>
        private static QuanLiangRuleData Rule(WallRuleType type, double one, double two, string width, string height) => new QuanLiangRuleData
        {
            WallThickRuleType = type, WallThickParameterOne = one, WallThickParameterTwo = two, Width = width, Height = height, BianHao = "QL1", Material = "C20",
        };

        /// <summary>
        /// Converts an internal length to whole millimetres, rounding so that tiny floating errors
        /// from the conversion do not break exact comparisons.
        /// </summary>
        private long Mm(double feetValue) => (long)Math.Round(feet.ToMm(feetValue));

        [Fact]
        public void ARuleLaysARingBeamOnTopOfTheWallsItCoversAndTheCommandsServiceMakesItABeamAndAComponent()
        {
            projectRules.QuanLiangRuleDatas = new List<QuanLiangRuleData> { Rule(WallRuleType.LessEqualThan, 200, 250, "W", "240") };

            // notContained and count are out values; with this single rule the test expects one of
            // each, and the uncovered wall's width 120 appears in NotContainedWallRuleText.
            IList<QuanLiangLayoutInfo> infos = provider.QuanLiangLayoutInfosProvider.AutoLayout(out int notContained, out int count);
            infos = provider.LocalLayoutResourceProvider.SetQuanLiangLayoutInfoResources(infos);
            foreach (QuanLiangLayoutInfo info in infos)
            {
                // Each info must queue exactly its own parent wall and nothing else.
                creation.QueueWall(info, out HashSet<IBoundedObject> walls);
                Assert.Equal(new[] { info.Parent.Instance.UniqueId }, walls.Select(w => w.Element.UniqueId));
            }
            creation.ShouldCreateFamilyTypes();
            creation.TriggerStartEvent();

            Assert.Equal((1, 1), (count, notContained));
            Assert.Contains("120", provider.QuanLiangLayoutInfosProvider.NotContainedWallRuleText);
            ModelInstance beam = Assert.Single(components.GetComponentInstances(ComponentType.QuanLiang));
            ModelInstance wall = components.GetComponentInstances(ComponentType.Qiang).Single(w => w.Id == beam.ParentId);
            // Width is in feet: 240 mm is 240/304.8 ft, so multiplying by 304.8 gives back 240 to
            // six places.
            Assert.Equal(240.0, ((IWall)wall.Instance).Width * 304.8, 6);
            Assert.Equal(new[] { beam.Id }, wall.ChildrenIds);
            Assert.Equal(("QL1", "C20"), (beam.ComponentDef.Name, beam.ComponentDef.Remark));
            var element = (IFamilyInstance)document.GetElement(beam.RvtId);
            // The type name follows the rule: width W on the 240 wall gives 240 and the height
            // text is 240, so 240x240.
            Assert.Equal("圈梁 240x240", element.Symbol.Name);
            IBoundingBoxXYZ box = element.get_BoundingBox(null);
            // Worked box: W1 runs from x 0 to 6000 and is 240 wide centred on y 0, so y spans -120
            // to 120; the beam sits on the wall top at 3000 and is 240 high, so z spans 2760 to
            // 3000.
            Assert.Equal(new[] { 0L, -120L, 2760L, 6000L, 120L, 3000L },
                new[] { Mm(box.Min.X), Mm(box.Min.Y), Mm(box.Min.Z), Mm(box.Max.X), Mm(box.Max.Y), Mm(box.Max.Z) });
        }

        [Fact]
        public void RulesCoverTheirThicknessRangesWithWidthsOfTheWallAndRulesWithoutAHeightLayNothingOut()
        {
            // The first rule has a null height and yields no info; only the second yields one, for
            // the 120 partition.
            projectRules.QuanLiangRuleDatas = new List<QuanLiangRuleData>
            {
                Rule(WallRuleType.LessEqualThan, 200, 250, "W", null),
                Rule(WallRuleType.GreatEqualThan, 130, 100, "W+60", "180"),
            };

            IList<QuanLiangLayoutInfo> infos = provider.QuanLiangLayoutInfosProvider.AutoLayout(out int notContained, out int count);

            QuanLiangLayoutInfo partition = Assert.Single(infos);
            Assert.Equal((1, 1), (count, notContained));
            // W+60 on the 120 wall gives 180 for JieKuan; JieGao keeps the rule's 180, and
            // WallWidth comes back in millimetres.
            Assert.Equal(("180", "180", 120.0), (partition.JieKuan, partition.JieGao, partition.WallWidth));
            // The layout curve ends at the wall top, 3000 mm, the elevation of the 2F level the
            // partition reaches.
            Assert.Equal(3000L, Mm(partition.LayoutCurve.GetEndPoint(1).Z));
        }
    }
}
