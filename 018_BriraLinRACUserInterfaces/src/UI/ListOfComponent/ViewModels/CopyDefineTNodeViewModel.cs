namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels
{
    using BriraLin.RAC.UserInterfaces.Common;

    /// <summary>
    /// Adds nothing to CheckableTreeNode but gives copy nodes their own type.
    /// </summary>
    public partial class CopyDefineTNodeViewModel : CheckableTreeNode
    {
    }
}
