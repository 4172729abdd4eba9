using BriraLin.RAC.Core.DB.MethodOfWork;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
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
    }
}
