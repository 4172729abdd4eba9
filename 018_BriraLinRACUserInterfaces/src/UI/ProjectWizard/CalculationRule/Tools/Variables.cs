using System;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Tools
{
    /// <summary>
    /// What the rule screens read of the session: the active project's id.
    /// </summary>
    public static class Variables
    {
        public static Guid DocumentId
        {
            get
            {
                var model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
                return model == null ? Guid.Empty : model.Id;
            }
        }
    }
}
