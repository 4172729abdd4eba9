/*
 * Lays out lintels and window sills over the openings of one wall and checks the components this
 * creates; a last test confirms a rule through the size view model. The constructor registers
 * walls, doors and windows as Qiang, Men and Chuang components on 1F, then builds a
 * BaseCommonProvider over the project's manager. Lay reads the wall openings and outer walls from
 * the provider's document, builds a request with ComponentCreator and hands it to the modeling
 * service, which makes the elements. Box and Mm turn bounding boxes into whole millimetres, so
 * positions compare exactly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ComponentDataEntity;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Utilities;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.ViewModels;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Creators.Tests
{
    /// <summary>
    /// Lintels (过梁) laid out by a rule over the openings of a 200 wall through the lintel
    /// screen's layout service: a 900 door and a 1500 window; the rule covers openings 800 to 1000
    /// wide.
    /// </summary>
    public class GuoLiangLayoutTests : IDisposable
    {
        /// <summary>
        /// W1 is 200 thick, so both openings sit in a 180–250 wall range. The door head is at 2100
        /// and the window sill at 900.
        /// </summary>
        private const string Model = @"<model title='GL' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <family name='混凝土-矩形梁' category='OST_StructuralFraming'>
    <symbol id='B' name='250x500'><param name='b' value='250' type='length'/><param name='h' value='500' type='length'/></symbol>
  </family>
  <family name='单扇门' category='OST_Doors'>
    <symbol id='D' name='900x2100'><param name='宽度' value='900' type='length'/><param name='高度' value='2100' type='length'/></symbol>
  </family>
  <family name='推拉窗' category='OST_Windows'>
    <symbol id='N' name='1500x1500'><param name='宽度' value='1500' type='length'/><param name='高度' value='1500' type='length'/></symbol>
  </family>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>
  <door id='D1' type='D' host='W1' level='L1' at='3000,0' sill='0'/>
  <window id='N1' type='N' host='W1' level='L1' at='5000,0' sill='900'/>
</model>";

        private static readonly CompositionContainer Wrappers = StandInProject.Wrappers;

        /// <summary>
        /// Each test instance opens its own project, and Dispose releases it.
        /// </summary>
        private readonly StandInProject project = new StandInProject(Model);
        private readonly IModelComponentManager components;
        private readonly BaseCommonProvider provider;
        private readonly IFeetUtils feet = Wrappers.GetExportedValue<IFeetUtils>();

        public GuoLiangLayoutTests()
        {
            IDocument document = project.Wrapped;
            components = project.Model.ModelComponentManager;
            var creation = Wrappers.GetExportedValue<ICreationApplication>();
            // All three kinds take the layer id of 1F, the storey the wall and its openings stand
            // on.
            var layerId = project.Storey("1F").Id;
            Add(creation, document, BuiltInCategory.OST_Walls, ComponentType.Qiang, layerId);
            Add(creation, document, BuiltInCategory.OST_Doors, ComponentType.Men, layerId);
            Add(creation, document, BuiltInCategory.OST_Windows, ComponentType.Chuang, layerId);
            // The provider reaches the project through RevitModelMgr; Lay and the size test read
            // its ActiveDocument and ActiveModel.
            provider = new BaseCommonProvider { RevitModelMgr = project.Models, FeetUtils = feet, CreationApplication = creation, ModelComponentManager = components };
        }

        public void Dispose() => project.Dispose();

        private void Add(ICreationApplication creation, IDocument document, BuiltInCategory category, ComponentType type, Guid layerId)
        {
            // Each category gets one define, named after the enum value, for example Qiang.
            var define = new ModelDefine(null, layerId, type) { Name = type.ToString() };
            foreach (IElement element in creation.NewCollector(document).OfCategory(category).WhereElementIsNotElementType().ToElements())
            {
                // ChildrenIds starts as an empty list, not null.
                components.AddComponentInstance(new ModelInstance { ComponentDef = define, Instance = element, RvtId = element.UniqueId, ChildrenIds = new List<Guid>() });
            }
        }

        /// <summary>
        /// Feet to whole millimetres: 2100 mm read back as about 6.8898 ft rounds to 2100.
        /// </summary>
        private long Mm(double feetValue) => (long)Math.Round(feet.ToMm(feetValue));

        /// <summary>
        /// Returns min x, y, z and then max x, y, z, the order the expected arrays use.
        /// </summary>
        private long[] Box(ModelInstance component)
        {
            IBoundingBoxXYZ box = component.Instance.get_BoundingBox(null);
            return new[] { Mm(box.Min.X), Mm(box.Min.Y), Mm(box.Min.Z), Mm(box.Max.X), Mm(box.Max.Y), Mm(box.Max.Z) };
        }

        /// <summary>The layout by the rule over all the walls' openings, as the window's layout by openings runs it.</summary>
        private List<GuoLiangChuangTaiLayoutInfo> Lay(GuoLiangChuangTaiRuleData rule, ComponentType type, Action<int, int, string> callback)
        {
            // Opening info for the walls and the outer walls are both read from the active
            // document; the last two arguments are null.
            var request = ComponentCreator.CreateGuoLiangChuangTaiAutoLayoutInfos(
                provider.ActiveDocument.ReadOpenInfo(BriraLinComponentKind.Wall), provider.ActiveDocument.QueryOuterWalls(), rule, null, null);
            // Makes elements of the given type and reports progress to callback, which the sill
            // test leaves null.
            return provider.ModelingService.ExcuteAutoLayoutInFoService(request, type, callback);
        }

        [Fact]
        public void ALintelSpansTheDoorTheRuleCoversOnTheWallAsWideAsTheWall()
        {
            // Openings from 800 to 1000 wide: the 900 door is in, the 1500 window is out.
            var rule = new GuoLiangChuangTaiRuleData
            {
                WallThickMore = 180, WallThickLess = 250, OpeningWideMore = 800, OpeningWideLess = 1000,
                Height = 120, Length = 250, BianHao = "GL1", Material = "C20",
            };
            string message = null;

            // Only the last progress text is kept.
            var infos = Lay(rule, ComponentType.GuoLiang, (made, of, text) => message = text);

            // Two openings are found on the wall and one lintel is laid.
            Assert.Equal("共2个洞口, 布置1个过梁.", message);
            ModelInstance lintel = Assert.Single(components.GetComponentInstances(ComponentType.GuoLiang));
            // The single info's BlockId is the created element's integer id.
            Assert.Equal(infos.Single().BlockId, lintel.Instance.Id.IntegerValue);
            // The lintel's parent is the wall component that hosts the door.
            Assert.Equal(components.GetComponentInstances(ComponentType.Qiang).Single().Id, lintel.ParentId);
            // Name and Remark come from BianHao and Material; the symbol name joins the wall width
            // and Height into 200x120.
            Assert.Equal(("GL1", "C20", "过梁 200x120"), (lintel.ComponentDef.Name, lintel.ComponentDef.Remark, ((IFamilyInstance)lintel.Instance).Symbol.Name));
            // The 900 door spans 2550–3450, and Length 250 on each side gives 2300–3700. The y
            // range spans the 200 wall, and z runs from the 2100 door head up by Height 120 to
            // 2220.
            Assert.Equal(new[] { 2300L, -100L, 2100L, 3700L, 100L, 2220L }, Box(lintel));
        }

        [Fact]
        public void ASillLiesUnderTheWindowTheRuleCoversButNotInTheDoor()
        {
            // The range 800–1600 covers both the 900 door and the 1500 window.
            var rule = new GuoLiangChuangTaiRuleData
            {
                WallThickMore = 180, WallThickLess = 250, OpeningWideMore = 800, OpeningWideLess = 1600,
                Height = 60, Length = 100, BianHao = "CT1", Material = "C20",
            };

            Lay(rule, ComponentType.YaDing, null);

            // Only one sill is made, under the window; the door gets none even though its width is
            // in range.
            ModelInstance sill = Assert.Single(components.GetComponentInstances(ComponentType.YaDing));
            Assert.Equal(("CT1", "窗台 200x60"), (sill.ComponentDef.Name, ((IFamilyInstance)sill.Instance).Symbol.Name));
            // The 1500 window spans 4250–5750, and Length 100 on each side gives 4150–5850. The
            // sill's top meets the window sill at 900, so Height 60 puts its base at 840.
            Assert.Equal(new[] { 4150L, -100L, 840L, 5850L, 100L, 900L }, Box(sill));
        }

        [Fact]
        public void TheSizeWindowConfirmsTheFirstHeightOfTheRuleItOffers()
        {
            // One selected rule is offered; its thickness and opening fields keep their defaults.
            provider.ActiveModel.AutoLayoutDataManager.GuoLiangRuleDatas = new List<GuoLiangChuangTaiRuleData>
            {
                new GuoLiangChuangTaiRuleData { Height = 120, Length = 250, BianHao = "GL1", Material = "C20", IsSelected = true },
            };
            var size = new SetGuoLiangChuangTaiSizeViewModel(provider);
            size.Initilize(ComponentType.GuoLiang);

            // Confirm takes the rule's Height of 120 and closes the window with DialogResult true.
            size.ConfirmCommand.Execute(null);

            Assert.Equal(120, size.SelectedHeight);
            Assert.True(size.DialogResult);
        }
    }
}
