/*
 * A component group node that adds no members to its CheckableTreeNode base.
 */
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.FilterViewModels
{
    public partial class ComponentGroupViewModel : CheckableTreeNode
    {
        public ComponentGroupViewModel()
        {
        }
    }
}
