using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.Models
{
    /// <summary>
    /// What the storey page reads of the session: the plan views of the active project's document,
    /// the name a storey row has before it is named, and who works on the project.
    /// </summary>
    public static class Parameter
    {
        /// <summary>
        /// The name of a storey row made for a level no storey stands on yet.
        /// </summary>
        public const string DefaultLayerName = "未命名楼层";

        /// <summary>
        /// The plan views (not templates) of the active project's document; none without a project.
        /// </summary>
        public static IEnumerable<IViewPlan> TemporaryView
        {
            get
            {
                var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                if (manager == null || manager.ActiveRevitModel == null)
                {
                    return new List<IViewPlan>();
                }
                return manager.GetAllViewPlans().Where(v => !v.IsTemplate).ToList();
            }
        }

        /// <summary>
        /// The user working on the project: the signed-in Windows user.
        /// </summary>
        public static string CurrentUserId
        {
            get { return Environment.UserName; }
        }
    }
}
