using System.Linq;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.MeasureManager;
using BriraLin.RAC.Core.Core.ModelMappingManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.Core.StructureSettingManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Tests;
using Xunit;

namespace BriraLin.RAC.IOServices.Tests
{
    public class SoftwareDataTests
    {
        [Fact]
        public void SoftwareDataLoadsFromTheShippedConfigDatabaseIntoTheManagers()
        {
            // The add-in's start loads the software data into its managers (009).
            using (var addIn = new TheAddIn())
            {
                var classes = addIn.Get<IComponentGroupManager>().ComponentClassesByTypes;
                Assert.Equal(new[] { ComponentType.Zhu, ComponentType.Liang, ComponentType.Ban, ComponentType.Qiang, ComponentType.Men, ComponentType.Chuang,
                    ComponentType.GouZaoZhu, ComponentType.QuanLiang, ComponentType.GuoLiang, ComponentType.YaDing, ComponentType.ZhuangJi, ComponentType.ZhuanMo,
                    ComponentType.DaJiKeng, ComponentType.JiaoShouJia, ComponentType.JianZhuFanWei, ComponentType.FangJian, ComponentType.DiMian, ComponentType.TianPeng,
                    ComponentType.TiJiao, ComponentType.QiangQun, ComponentType.QiangMian, ComponentType.QiTaMian, ComponentType.WuMian,
                    ComponentType.XuanTiaoBan, ComponentType.GouCao, ComponentType.LouTi }, classes.Keys.ToArray());
                Assert.Equal("厚度", classes[ComponentType.Qiang].Properties.Values.Single(p => p.Code == "HD").Name);
                var projectInfo = addIn.Get<IProjInfoManager>();
                Assert.Equal("GB50500-2013", projectInfo.ProjAttrDict["DEFBILLTEMPLATE"].DefVal);
                // The deduction rules are linked to the quantity rule they name (the wall less its openings, and the two listed not in force).
                Assert.Equal(new[] { 2, 16, 17 }, addIn.Get<IRuleManager>().QtyRule[ComponentType.Qiang].Items[2].Indexes);
                Assert.Equal(2, projectInfo.StratumItems.Count);
                Assert.Equal(2, addIn.Get<IMeasureItemManager>().MeasureItemList.Count);
                Assert.Single(addIn.Get<IStructureSettingManager>().KzList);
                // No plan in the user folder: the default plan is loaded from the shipped mapping database.
                Assert.Equal(6, addIn.Get<IMappingPlanManager>().GetAllPlans().Single().ComponentMappingRule.RuleItems.Count);
                Assert.NotNull(addIn.Get<ICalDbDataManager>().CalDbDict);
            }
        }
    }
}
