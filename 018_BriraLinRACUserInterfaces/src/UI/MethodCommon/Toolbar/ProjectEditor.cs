using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Core.WorkContext
{
    /// <summary>
    /// The project being edited, as the screens that pick things for it see it.
    /// </summary>
    public class ProjectEditor
    {
        private static readonly ProjectEditor instance = new ProjectEditor();

        public static ProjectEditor Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Puts the plan's tree at the target: the target becomes what the view's command holds as
        /// selected (the project model manager's view selection).
        /// </summary>
        public void PlanTreeViewRelocate(object target)
        {
            var selected = MefContainer.Container.GetExportedValue<IRevitModelManager>().VCommand.GetSelElements();
            selected.Clear();
            selected.Add(target);
        }
    }
}
