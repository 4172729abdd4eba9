using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.MethodSelect.ViewModels.MethodDataService
{
    /// <summary>
    /// The project the method selection works on: the current project model, and the component types (component
    /// classes) its methods are kept for.
    /// </summary>
    public static class SubProjectModule
    {
        /// <summary>
        /// The enabled component classes, in their order.
        /// </summary>
        public static IEnumerable<ComponentClass> ComponentTypes
        {
            get
            {
                return Singleton<IComponentGroupManager>.Instance.ComponentClassesByTypes.Values
                    .Where(c => c.Enable)
                    .OrderBy(c => c.OrderIndex)
                    .ToList();
            }
        }

        public static SubProject CurProject
        {
            get { return new SubProject(Singleton<IRevitModelManager>.Instance.CurrentModel); }
        }
    }

    /// <summary>
    /// A project model as the method selection sees it.
    /// </summary>
    public class SubProject
    {
        private readonly IRevitModel model;

        public SubProject(IRevitModel model)
        {
            this.model = model;
        }

        public SubProjectInstance CurSubProjectInstance
        {
            get { return new SubProjectInstance(model); }
        }
    }

    /// <summary>
    /// The components of a project model the method selection reads: its component defines.
    /// </summary>
    public class SubProjectInstance
    {
        private readonly IRevitModel model;

        public SubProjectInstance(IRevitModel model)
        {
            this.model = model;
        }

        public IList<ModelDefine> ComponentTemplates
        {
            get { return model == null ? new List<ModelDefine>() : model.ModelComponentManager.GetAllComponentDefines(); }
        }
    }
}
