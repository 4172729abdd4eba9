using System.Collections.Generic;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Defines;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels
{
    /// <summary>
    /// A layer the copy-define window copies to, with the defines copied there.
    /// </summary>
    public partial class SelectedLayerViewModel
    {
        public SelectedLayerViewModel(Layer layer, List<ModelDefine> modelDefines)
            : this(layer)
        {
            ModelDefines = modelDefines;
        }

        public List<ModelDefine> ModelDefines { get; private set; }
    }
}
