/*
 * Checks the template store that the method upholder relies on, for wall templates of prop type P,
 * one of them a parameter template.
 */
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.Upholders;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Methods.Tests
{
    public class MethodUpholderTests
    {
        [Fact]
        public void SavedModelTemplatesWriteTheirEditsBackAndNewOnesJoinTheProjectsTemplates()
        {
            using (var project = new ProjectMethods())
            {
                project.Own.AddQdMethodTemplate(new QdMethodTemplate { Id = 1, Name = "砖墙", ComponentName = "墙", PropType = "P" });
                project.Own.AddQdMethodTemplate(new QdMethodTemplate { Id = 2, Name = "参数墙", ComponentName = "墙", PropType = "P", IsParam = true });
                // The upholder itself names WPF windows and can't load under Mono: this goes through
                // what its template loading and saving rest on.
                var model = project.Own.GetModelMethodTemplates<TemplateBase>(ComponentType.Qiang, "P");
                // GetModelMethodTemplates leaves out the IsParam template, so only 砖墙 is listed.
                Assert.Equal("砖墙", model.Single().Template.Name);
                var templates = new TemplateBase[] { new QdTemplate { Id = 1, Name = "页岩砖墙" }, new QdTemplate { Id = 3, Name = "砌块墙" } };
                // Template 1 is rewritten as 页岩砖墙 and template 3 is added as 砌块墙; 参数墙 is not in
                // the passed list yet stays, as the ordered assert shows.
                MethodTemplateDetailManager.UpdateMethodTemplateDetails(null, (int)ComponentType.Qiang, "P", "P", templates);

                var stored = project.Own.GetQdMethodTemplate(ComponentType.Qiang, "P");
                Assert.Equal(new[] { "页岩砖墙", "参数墙", "砌块墙" }, stored.OrderBy(t => t.Id).Select(t => t.Name));
                // A template added this way is not a parameter template, and 参数墙 is still the only
                // parameter template listed.
                Assert.False(stored.Single(t => t.Id == 3).IsParam);
                Assert.Equal("参数墙", project.Own.GetParamMethodTemplates<TemplateBase>(ComponentType.Qiang, "P").Single().Template.Name);
            }
        }
    }
}
