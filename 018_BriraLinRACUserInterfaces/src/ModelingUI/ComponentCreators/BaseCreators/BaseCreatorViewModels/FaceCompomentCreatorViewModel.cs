using BriraLin.RAC.Core.DB.Component.Types;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.BaseCreatorViewModels
{
    /// <summary>
    /// Base of the face component creators (floors, ceilings, roofs, pits): each names the
    /// component type it creates, its window title and the name of its definitions. A creator
    /// that names no type creates floors (地面).
    /// </summary>
    public abstract class FaceCompomentCreatorViewModel : NotificationObject
    {
        public virtual ComponentType ComponentType
        {
            get { return ComponentType.DiMian; }
        }

        public abstract string Title { get; }

        public abstract string DefineName { get; }
    }
}
