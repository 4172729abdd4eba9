/*
 * Component tree node that carries the QdTemplateViewModel items of one component; the constructor
 * starts every new node with an empty name and an Unknown component type.
 */
#region using

using System.Collections.ObjectModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodTemplate;

#endregion

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models
{
    /// <summary>
    ///     清单算量DbModel
    /// </summary>
    public class QdComponentTreeNode : ComponentTreeNodeBase
    {
        public QdComponentTreeNode()
        {
            NodeName = string.Empty;
            ComponentTypeId = ComponentType.Unknown;
            // The list is created up front so that views binding to NodeToItems get an empty list
            // instead of null.
            NodeToItems = new ObservableCollection<QdTemplateViewModel>();
        }

        /// <summary>
        ///     构件的计算项目集合
        /// </summary>
        public ObservableCollection<QdTemplateViewModel> NodeToItems { get; set; }
    }
}
