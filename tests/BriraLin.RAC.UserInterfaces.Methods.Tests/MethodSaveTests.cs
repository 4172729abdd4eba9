using System.Linq;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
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

            method.CreateTemplateFromMethodTemplate(picked);
            Assert.Same(picked, method.Template);
            Assert.Equal(7, picked.UniqueId);
            Assert.Same(MethodTemplateType.RevitModelTemplate, method.GetTemplateTypeBase());

            method.CreateTemplateFromMethodTemplate(MethodTemplateBase.NoTemplate);
            Assert.Same(MethodTemplateType.NotUsedTemplate, method.GetTemplateTypeBase());
        }

        private class WallHandler : MethodHandlerBase
        {
            public override IMethodManager CurrentMethodManager { get { return null; } }

            public override ComponentType ComponentType { get { return ComponentType.Qiang; } }
        }

        [Fact]
        public void TheSaveWindowOffersTheRuleDatabasesWallMethodAndSavesTheMethodAsAProjectTemplate()
        {
            using (var project = new ProjectMethods())
            {
                var handler = new WallHandler();
                var offered = handler.StandernTemplateProvider.GetMethodTemplates();
                Assert.Same(project.WallMethod, offered.Single());

                var method = new MethodInfo { MethodName = "我的砖墙", ComponentName = "墙" };
                method.CreateTemplateFromMethodTemplate(project.WallMethod);
                Assert.True(handler.SaveAsNewMethod(method));
                var saved = project.Own.GetQdMethodTemplate(ComponentType.Qiang).Single();
                Assert.Equal("我的砖墙", saved.Name);
                Assert.Equal(project.WallMethod.Ids, saved.Ids);
            }
        }
    }
}
