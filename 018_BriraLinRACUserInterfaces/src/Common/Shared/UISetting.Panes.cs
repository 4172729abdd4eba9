using System;

namespace BriraLin.RAC.UserInterfaces.Common
{
    public static partial class UISetting
    {
        /// <summary>
        /// The dockable panes' ids and titles, under which the add-in's start registers them and
        /// the panes look themselves up. The ids stay the same across sessions (the host keeps
        /// each pane's place by its id).
        /// </summary>
        static UISetting()
        {
            ComponentShowPaneGuid = new Guid("89550711-00bd-43a9-a25d-3cdc7e755d4a");
            ComponentShowPaneTitle = "构件显示";
            ChoiceSetGuid = new Guid("195956f3-8b8f-49d6-bae9-b281a15724d9");
            ChoiceSetTitle = "选择集";
            ShuXingChaXunDockableWindowIdentityGuid = new Guid("8f31c23b-43e0-4bc7-933b-1eeea72fd7ba");
            ShuXingChaXunDockableWindowTitle = "属性查询";
            AddedValuePaneGuid = new Guid("98262d85-2061-49a7-a568-07aabcf1900d");
            AddedValuePaneTitle = "增值业务";
            TimeManagerSelectComponentsGuid = new Guid("1f09bc78-6ac7-42d9-9ae5-38529370378a");
            TimeManagerSelectComponentsTitle = "选择构件";
        }
    }
}
