using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.RuleCommon
{
    /// <summary>
    /// What the rule screens share: the Revit they work in.
    /// </summary>
    public static class RuleCommonData
    {
        private static readonly RevitController revitController = new RevitController();

        public static RevitController RevitController
        {
            get { return revitController; }
        }
    }

    public class RevitController
    {
        /// <summary>
        /// The Revit application of the current model's document (null while none is open).
        /// </summary>
        public UIApplication RevitApp
        {
            get
            {
                var manager = MefContainer.Container.GetExportedValue<IRevitModelManager>();
                var document = manager.Document as BriraLin.RvtWrapper.DB.Document;
                return document == null ? null : new UIApplication(document.RvtDocument.Application);
            }
        }
    }
}
