using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels
{
    /// <summary>
    /// A quota template's quota items: those for parts and those for instances (physics).
    /// </summary>
    public class DeTaskItems
    {
        public DeTaskItemList Parts { get; } = new DeTaskItemList();

        public DeTaskItemList Physics { get; } = new DeTaskItemList();
    }

    public class DeTaskItemList : List<DeItemViewModel>
    {
        public void DelItemes(DeItemViewModel item)
        {
            Remove(item);
        }
    }
}
