/*
 * Tree row for one component type in the model check window, built on CheckableTreeNode. Setting
 * ComponentType notifies listeners, and IconSource derives its image from that type through
 * StyleControlUtility each time it is read.
 */
using BriraLin.RAC.UserInterfaces.Common;
using ModelCheck = BriraLin.RAC.Modeling.Core.ModelCheck;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.ViewModels
{
    public class ComponentDataViewModel : CheckableTreeNode
    {
        BriraLin.RAC.Core.DB.Component.Types.ComponentType _componentType;

        public BriraLin.RAC.Core.DB.Component.Types.ComponentType ComponentType
        {
            get { return _componentType; }
            set { _componentType = value; RaisePropertyChanged("ComponentType"); }
        }

        /// <summary>
        /// No notification is raised for IconSource, so a bound image does not refresh when
        /// ComponentType is set later.
        /// </summary>
        public string IconSource
        {
            get
            {
                return StyleControlUtility.GetImageFromType(this.ComponentType);
            }
        }

        /// <summary>
        /// The component define of the row.
        /// </summary>
        public BriraLin.RAC.Core.DB.Component.Defines.ComponentDefine ComponentDefine { get; set; }

        public ComponentDataViewModel():base()
        {

        }

    }
}
