using System;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Tools
{
    /// <summary>
    /// Checks of the rule screens' commands.
    /// </summary>
    public static class CommonTool
    {
        /// <summary>
        /// Whether the document is the project the command works on (the active model, not a linked
        /// one); with mustBeOpen a missing document never is.
        /// </summary>
        public static bool ISMainDocOfCommand(Guid documentId, bool mustBeOpen)
        {
            var model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            if (model == null) return !mustBeOpen && documentId == Guid.Empty;
            return model.Id == documentId;
        }
    }
}
