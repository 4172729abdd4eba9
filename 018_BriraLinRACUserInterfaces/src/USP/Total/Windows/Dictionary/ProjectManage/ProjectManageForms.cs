using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.USP.Total.Windows;

namespace BriraLin.RAC.UserInterfaces.USP.Total.Windows.Dictionary.ProjectManage
{
    /// <summary>
    /// The project dictionary's edit window (a collaboration platform's), shared.
    /// </summary>
    public class ProjectDicEditForm : BimWindowBase
    {
        private static ProjectDicEditForm editForm;

        public ProjectDicEditForm()
        {
            Title = "项目字典";
        }

        public static ProjectDicEditForm EditForm
        {
            get { return editForm ?? (editForm = new ProjectDicEditForm()); }
        }
    }

    /// <summary>
    /// The template settings of a collaboration platform's project.
    /// </summary>
    public class TemplateSettingForm : WorkFormBase
    {
        public TemplateSettingForm()
            : base("模板设置")
        {
        }
    }
}
