/*
 * Covers how a MethodInfo's template kind follows the template it is created from, and saving such
 * a method as a new project template of walls.
 */
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Methods.Tests
{
    public class MethodSaveTests
    {
        [Fact]
        public void AMethodSavedFromAPickedTemplateIsAModelTemplateAndWithNoTemplateUsesNone()
        {
            var picked = new QdMethodTemplate { Id = 7 };
            var method = new MethodInfo();
            Assert.Same(MethodTemplateType.Undefine, method.GetTemplateTypeBase());

            // The picked template becomes the method's Template as is; with Id 7 it reports
            // UniqueId 7 and makes the kind RevitModelTemplate, while NoTemplate later switches it
            // to NotUsedTemplate.
            method.CreateTemplateFromMethodTemplate(picked);
            Assert.Same(picked, method.Template);
            Assert.Equal(7, picked.UniqueId);
            Assert.Same(MethodTemplateType.RevitModelTemplate, method.GetTemplateTypeBase());

            method.CreateTemplateFromMethodTemplate(MethodTemplateBase.NoTemplate);
            Assert.Same(MethodTemplateType.NotUsedTemplate, method.GetTemplateTypeBase());
        }

        [Fact]
        public void AMethodSavedFromTheWallMethodIsKeptAsAProjectTemplateWithItsItems()
        {
            using (var project = new ProjectMethods())
            {
                var method = new MethodInfo { MethodName = "我的砖墙", ComponentName = "墙" };
                method.CreateTemplateFromMethodTemplate(project.WallMethod);
                // SaveAsNewMethod returns true when it saves; the template it stores refers to the
                // same item ids as the wall method rather than to copies.
                Assert.True(new QdInstanceMethodHandler(project.Walls[0], null).SaveAsNewMethod(method));
                var saved = project.Own.GetQdMethodTemplate(ComponentType.Qiang).Single(t => t.Name == "我的砖墙");
                Assert.Equal(project.WallMethod.Ids, saved.Ids);
            }
        }
    }
}
