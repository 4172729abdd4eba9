using BriraLin.RAC.Core.DB.Component.Types;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.BaseCreatorViewModels
{
    /// <summary>
    /// Base of the curve component creators (wall faces, wainscots, skirtings, other faces): each
    /// names the component type it creates, its window title and the name of its definitions.
    /// </summary>
    public abstract class CurveCompomentCreatorViewModel : NotificationObject
    {
        public abstract ComponentType ComponentType { get; }

        public abstract string Title { get; }

        public abstract string DefineName { get; }
    }
}
