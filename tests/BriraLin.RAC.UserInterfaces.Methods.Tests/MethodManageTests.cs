using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Methods.Tests
{
    public class MethodManageTests
    {
        [Fact]
        public void TheDefaultMethodPickedForAComponentBecomesItsProjectTemplatesDefault()
        {
            using (var project = new ProjectMethods())
            {
                var wall = new ComponentClass { TypeId = ComponentType.Qiang, Name = "墙", Enable = true };
                project.Groups.Setup(m => m.Groups).Returns(new Dictionary<ComponentGroupID, ComponentGroup>
                    { { ComponentGroupID.Group_Qiang, new ComponentGroup { GroupId = ComponentGroupID.Group_Qiang, GroupName = "墙体" } } });
                project.Groups.Setup(m => m.ComponentClasses).Returns(new Dictionary<ComponentGroupID, IList<ComponentClass>>
                    { { ComponentGroupID.Group_Qiang, new List<ComponentClass> { wall } } });
                var brick = new QdMethodTemplate { Id = 1, Name = "砖墙", ComponentName = "墙", IsDefault = true };
                var block = new QdMethodTemplate { Id = 2, Name = "砌块墙", ComponentName = "墙" };
                project.Own.AddQdMethodTemplate(brick);
                project.Own.AddQdMethodTemplate(block);

                var node = CodeBasedEngineFacade.GetModelRootComponents().ToSelectableTreeNodes(ComponentExtension.HasMethodSetting).Single();
                Assert.Equal("砖墙", node.Data.GetMethodSetting().GetDefaultMethod());
                node.Data.SetMethodSetting(s => s.AllConstructMethods = new ConstructMethod { DefaultConstructMethod = "砌块墙" });
                CodeBasedEngineFacade.SaveMethodSetting(node.Data);

                Assert.True(block.IsDefault);
                Assert.False(brick.IsDefault);
            }
        }
    }
}
