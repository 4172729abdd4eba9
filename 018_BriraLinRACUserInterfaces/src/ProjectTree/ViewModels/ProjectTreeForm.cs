using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ProjectTree.ViewModels
{
    /// <summary>
    /// The project tree's window (a collaboration platform's): one of the projects, one of the users.
    /// </summary>
    public class ProjectTreeForm : BimWindowBase
    {
        private static ProjectTreeForm projectForm;
        private static ProjectTreeForm userForm;

        public ProjectTreeForm(string title)
        {
            Title = title;
        }

        public static ProjectTreeForm ProjectForm
        {
            get { return projectForm ?? (projectForm = new ProjectTreeForm("项目")); }
        }

        public static ProjectTreeForm UserForm
        {
            get { return userForm ?? (userForm = new ProjectTreeForm("用户")); }
        }
    }
}
