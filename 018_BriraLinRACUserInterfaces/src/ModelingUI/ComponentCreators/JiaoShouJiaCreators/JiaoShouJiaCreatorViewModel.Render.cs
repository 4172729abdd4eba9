using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Modeling.Core.ComponentShows.Core;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JiaoShouJiaCreators
{
    /// <summary>
    /// The scaffolding components the window renders on lines: the storey they are made on, and
    /// each confirmed with the property values set in the window.
    /// </summary>
    public partial class JiaoShouJiaCreatorViewModel
    {
        private readonly List<ModelInstance> rendered = new List<ModelInstance>();

        /// <summary>The rendering comes from the window's own lines (not from an import).</summary>
        public bool IsNotImportClicked { get; set; }

        /// <summary>The storey the components are made on.</summary>
        public Layer Layer { get; set; }

        /// <summary>The components rendered and not yet confirmed.</summary>
        public IList<ModelInstance> RenderedComponents
        {
            get { return rendered; }
        }

        /// <summary>Starts over: the property rows of the scaffolding, no component rendered.</summary>
        public void InitializeComponents()
        {
            Initialize();
            rendered.Clear();
            IsNotImportClicked = true;
        }

        /// <summary>The component joins the project with the property values set in the window, and is shown.</summary>
        public void BtnConfirmOnClick(ModelInstance instance, IComponentShow show)
        {
            IRevitModel model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            model.ModelComponentManager.AddComponentInstance(instance);
            foreach (var property in LayoutFacade.ConfirmedProperties)
            {
                model.ComponentPropertyMgr.ModifyInstanceProperty(instance, property);
            }
            rendered.Remove(instance);
            if (show != null)
            {
                show.Show(instance);
            }
        }
    }
}
