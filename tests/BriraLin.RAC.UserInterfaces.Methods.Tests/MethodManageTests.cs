/*
 * Checks that saving a component's method setting moves the default flag between project
 * templates. With 砌体墙 marked default and 砌块墙 added for walls, the Qiang tree node reports 砌体墙 as
 * default. Setting DefaultConstructMethod to 砌块墙 and calling SaveMethodSetting then sets 砌块墙's
 * IsDefault and clears 砌体墙's.
 */
using System.Linq;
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
                var brick = project.WallMethod;
                brick.IsDefault = true;
                var block = new QdMethodTemplate { Id = 2, Name = "砌块墙", ComponentName = "墙" };
                project.Own.AddQdMethodTemplate(block);

                var node = CodeBasedEngineFacade.GetModelRootComponents().ToSelectableTreeNodes(ComponentExtension.HasMethodSetting)
                    .Cast<ComponentItemNode>().Single(n => n.ComponentType == ComponentType.Qiang);
                Assert.Equal("砌体墙", node.Data.GetMethodSetting().GetDefaultMethod());
                node.Data.SetMethodSetting(s => s.AllConstructMethods = new ConstructMethod { DefaultConstructMethod = "砌块墙" });
                CodeBasedEngineFacade.SaveMethodSetting(node.Data);

                Assert.True(block.IsDefault);
                Assert.False(brick.IsDefault);
            }
        }
    }
}
