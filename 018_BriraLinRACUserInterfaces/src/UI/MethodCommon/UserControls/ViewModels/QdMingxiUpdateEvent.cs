using Microsoft.Practices.Prism.Events;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels
{
    /// <summary>
    /// 更新子目明细查询区域: published when a picker has read its items again.
    /// </summary>
    public class QdMingxiUpdateEvent : CompositePresentationEvent<string>
    {
    }
}
