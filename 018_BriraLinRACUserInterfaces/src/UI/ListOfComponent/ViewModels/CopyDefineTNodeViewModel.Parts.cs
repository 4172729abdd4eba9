using System;
using BriraLin.RAC.UserInterfaces.UI.ListOfComponent.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels
{
    /// <summary>
    /// A node of the copy-define tree: a layer, or a component class on it with its defines (parts).
    /// </summary>
    public partial class CopyDefineTNodeViewModel
    {
        public CopyDefineTNodeViewModel()
        {
        }

        /// <summary>
        /// A node under the given parent (none for a root).
        /// </summary>
        public CopyDefineTNodeViewModel(Guid id, string name, bool isChecked, object data, CopyDefineTNodeViewModel parent)
        {
            Id = id;
            Name = name;
            IsChecked = isChecked;
            Data = data;
            if (parent != null)
            {
                parent.Children.Add(this);
            }
        }

        public Guid Id { get; set; }

        /// <summary>
        /// The component class's defines (parts) the node shows.
        /// </summary>
        public SecondTreeNodeParts SecondTreeNodeParts { get; set; }

        /// <summary>
        /// A root node.
        /// </summary>
        public static CopyDefineTNodeViewModel GetTreeNode(Guid id, string name, object data)
        {
            return new CopyDefineTNodeViewModel(id, name, false, data, null);
        }
    }
}
