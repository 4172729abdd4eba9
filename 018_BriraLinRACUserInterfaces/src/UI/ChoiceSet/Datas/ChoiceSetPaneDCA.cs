using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Datas
{
    /// <summary>
    /// What the choice-set pane works in: the host and its selection of the active project document.
    /// </summary>
    public static class ChoiceSetPaneDCA
    {
        private static readonly ChoiceSetUserContext _userContext = new ChoiceSetUserContext();

        public static ChoiceSetUserContext UserContext
        {
            get { return _userContext; }
        }
    }

    public class ChoiceSetUserContext
    {
        private readonly ChoiceSetUIApplication _uiApplication = new ChoiceSetUIApplication();

        public ChoiceSetUIApplication UIApplication
        {
            get { return _uiApplication; }
        }
    }

    public class ChoiceSetUIApplication
    {
        /// <summary>
        /// A selection following Revit's in the active project document.
        /// </summary>
        public object SelectionManager
        {
            get
            {
                var container = MefContainer.Container;
                var manager = container == null ? null : container.GetExportedValueOrDefault<IRevitModelManager>();
                var document = manager == null ? null : manager.Document as BriraLin.RvtWrapper.DB.Document;
                return new DynamicSelectionManager(document == null ? null : document.RvtDocument);
            }
        }
    }
}
