using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using Xunit;

namespace BriraLin.RAC.IOServices.Tests
{
    public class ProjectFileTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "io026-" + Guid.NewGuid().ToString("N"));

        public ProjectFileTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private static ProjectModelDouble SampleProject()
        {
            var project = new ProjectModelDouble();
            var first = new Layer { Id = Guid.NewGuid(), RvtId = "311", Name = "首层", Level = 0, Height = 3600, Area = 120.5, IsBase = false };
            first.ViewRange.CutPlaneOffset = 1200;
            project.Layers.Add(first);
            project.Layers.Add(new Layer { Id = Guid.NewGuid(), RvtId = "312", Name = "二层", Level = 3600, Height = 3000 });
            project.LocalRules.Add(new ProjectLocalRule { Index = 1, Value = 120 });
            project.DeductionRules[Mode.Mode_De].Add(new ProjectDeductionRule { QuantityItemId = 1, DeductionRuleIds = new List<int> { 1, 3 } });
            project.DeductionRules[Mode.Mode_Kc].Add(new ProjectDeductionRule { QuantityItemId = 2, DeductionRuleIds = new List<int> { 2 } });
            project.QdParameterRules.Add(new ProjectParameterRuleItem { Id = 1, RuleValue = (SelIndex)1, Threshold = 0.3, Parameter = 2.5 });

            var wall = new MethodItemQd { Id = 1, ShowId = 1, NumberText = "010504001", Name = "直形墙", Unit = "m3", Expression = "TJ", IsInUse = true };
            wall.DeItems.Add(new MethodItemDe { Id = 1, NumberText = "5-1-1", Name = "现浇混凝土墙", Unit = "m3", CodeConversions = "C30" });
            wall.Features[7] = new MethodItemFeature { Id = 7, Feature = "混凝土强度等级", Variable = "CZ", FeatureId = 3, IsOut = true };
            var define = new MethodDefine { DefineGuid = Guid.NewGuid() };
            define.AddMethodItem(wall);
            project.QdDefines.Add(define);
            var instance = new MethodInstance { InstanceGuid = Guid.NewGuid(), IsAuto = true };
            instance.AddMethodItem(new MethodItemDe { Id = 5, ShowId = 2, NumberText = "5-2-1", Name = "墙面抹灰", Unit = "m2", IsInUse = true, IsFromFriend = true });
            project.DeInstances.Add(instance);

            project.QdTemplates.Add(new QdMethodTemplate { Name = "混凝土墙", ComponentName = "墙", CreatedDate = DateTime.Today, Ids = new List<int> { 9 }, IsDefault = true, JudgeCondition = "" });
            project.QdTemplateItems.Add(new QdMethodQdItem { MethodName = "混凝土墙", MethodItemId = 9, NumberText = "010504001", Name = "直形墙" });
            project.QdTemplateDeItems.Add(new QdMethodDeItem { MethodItemId = 9, Id = 4, NumberText = "5-1-1", IsFromFriend = true });

            project.MappingData.ComponentMappingRule.RuleItems.Add(new ComponentMappingRuleItem { BimName = "墙", RevitKey = "外墙", GroupName = "墙" });
            return project;
        }

        [Fact]
        public void AProjectSavedToItsFileLoadsBackIntoAFreshModel()
        {
            var container = ProjectModelDouble.Compose();
            var service = container.GetExportedValue<IProjectDataService>();
            var saved = SampleProject();
            string path = Path.Combine(_folder, "sample.prj");

            service.SaveProjectData(saved.Object, path);
            var loaded = new ProjectModelDouble();
            Assert.True(service.LoadProjectData(loaded.Object, path));

            Assert.Equal(saved.Layers.Select(l => new { l.Id, l.Name, l.Level, l.Height, l.Area, l.RvtId }),
                         loaded.Layers.Select(l => new { l.Id, l.Name, l.Level, l.Height, l.Area, l.RvtId }));
            Assert.Equal(1200, loaded.Layers[0].ViewRange.CutPlaneOffset);
            Assert.Equal(120, loaded.LocalRules.Single(r => r.Index == 1).Value);
            Assert.Equal(new[] { 1, 3 }, loaded.DeductionRules[Mode.Mode_De].Single().DeductionRuleIds);
            Assert.Equal(2, loaded.DeductionRules[Mode.Mode_Kc].Single().QuantityItemId);
            Assert.Empty(loaded.DeductionRules[Mode.Mode_Qd]);
            Assert.Equal(2.5, loaded.QdParameterRules.Single().Parameter);

            var define = loaded.QdDefines.Single();
            Assert.Equal(saved.QdDefines[0].DefineGuid, define.DefineGuid);
            var wall = (MethodItemQd)define.GetCurrentMethodItems().Single();
            Assert.Equal("010504001", wall.NumberText);
            Assert.Equal("C30", wall.DeItems.Single().CodeConversions);
            Assert.Equal("CZ", wall.Features[7].Variable);
            var instance = loaded.DeInstances.Single();
            Assert.True(instance.IsAuto);
            var plaster = (MethodItemDe)instance.GetCurrentMethodItems().Single();
            Assert.Equal("墙面抹灰", plaster.Name);
            Assert.True(plaster.IsFromFriend);
            var template = loaded.QdTemplates.Single();
            Assert.True(template.IsDefault);
            Assert.Equal(new[] { 9 }, template.Ids);
            Assert.Equal("直形墙", loaded.QdTemplateItems.Single().Name);
            Assert.True(loaded.QdTemplateDeItems.Single().IsFromFriend);
            Assert.Equal("外墙", loaded.MappingData.ComponentMappingRule.RuleItems.Single().RevitKey);
        }

        [Fact]
        public void AProjectFileOfANewerVersionIsRefused()
        {
            var container = ProjectModelDouble.Compose();
            var service = container.GetExportedValue<IProjectDataService>();
            string path = Path.Combine(_folder, "newer.prj");
            service.SaveProjectData(SampleProject().Object, path);
            using (var db = new DbOperator(path, null, null, DbCategory.SQLite))
            {
                db.Open();
                db.ExecuteSQL("UPDATE t_Project_Version SET Year = " + (CoreSetting.ProjectVersion.Year + 1));
            }

            var loaded = new ProjectModelDouble();
            Assert.False(service.LoadProjectData(loaded.Object, path));
            Assert.Empty(loaded.Layers);
        }
    }
}
