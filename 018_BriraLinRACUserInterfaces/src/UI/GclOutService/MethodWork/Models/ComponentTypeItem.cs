/*
 * Wraps a single ComponentType value in an ObservableObject-derived item.
 */
namespace BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models
{
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.Support;

    internal class ComponentTypeItem : ObservableObject
    {
        #region Fields

        private ComponentType componentType;

        #endregion

        #region Properties

        public ComponentType ComponentType
        {
            get { return componentType; }
            // The setter stores the type without raising any property-change notification.
            set { componentType = value; }
        }

        #endregion
    }
}
