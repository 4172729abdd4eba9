using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands
{
    /// <summary>
    /// What a creation command works on: the document the command runs in, the active project's
    /// managers, components and component types, the progress of its layout and its result.
    /// </summary>
    public abstract partial class ComponentBaseCreationCommand<T>
    {
        private ProgressableCreatorViewModel _progressableCreatorViewModel;

        /// <summary>
        /// The document the command runs in (the active one).
        /// </summary>
        protected UIDocument UIDocument { get; set; }

        /// <summary>
        /// The host document of the command.
        /// </summary>
        protected Document doc
        {
            get { return _doc ?? (UIDocument == null ? null : UIDocument.Document); }
        }

        /// <summary>
        /// The host document of the command (another spelling of doc).
        /// </summary>
        protected Document RevitDoc
        {
            get { return doc; }
        }

        /// <summary>
        /// The add-in's main WPF window, when it has one (a window of the command is owned by it).
        /// </summary>
        protected System.Windows.Window MainWindow
        {
            get { return System.Windows.Application.Current == null ? null : System.Windows.Application.Current.MainWindow; }
        }

        /// <summary>
        /// What the command reports (set by its cleanup of invalid components).
        /// </summary>
        protected Result Result { get; set; }

        /// <summary>
        /// The components the command works on.
        /// </summary>
        protected IList<ModelInstance> ModelInstances
        {
            get { return _modelInstances ?? (_modelInstances = new List<ModelInstance>()); }
            set { _modelInstances = value; }
        }

        /// <summary>
        /// The component types of the active project (or those the command set).
        /// </summary>
        protected IList<ModelDefine> ModelDefines
        {
            get
            {
                if (_modelDefines == null && _modelComponentManager != null)
                {
                    _modelDefines = _modelComponentManager.GetAllComponentDefines();
                }
                return _modelDefines ?? new List<ModelDefine>();
            }
            set { _modelDefines = value; }
        }

        /// <summary>
        /// The progress of the command's layout (its messages, whether it was cancelled).
        /// </summary>
        public ProgressableCreatorViewModel ProgressableCreatorViewModel
        {
            get { return _progressableCreatorViewModel ?? (_progressableCreatorViewModel = new ProgressableCreatorViewModel()); }
        }

        /// <summary>
        /// Takes the document and the active project's managers the command works on.
        /// </summary>
        protected void InitializeContext(ExternalCommandData commandData)
        {
            UIDocument = commandData.Application.ActiveUIDocument;
            _doc = UIDocument == null ? null : UIDocument.Document;
            _uiDoc = UIDocument;
            RvtUtils.ActiveDocument = _doc;
            RvtUtils.ActiveUIDocument = UIDocument;
            BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Models.SelectionOfCommand.Elements = UIDocument == null ? null
                : UIDocument.Selection.GetElementIds().Select(id => BriraLin.RAC.UserInterfaces.Common.Utils.RvtWrapperUtils.WapperElement(_doc.GetElement(id)))
                    .Where(e => e != null).ToList();
            _revitModelManager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            IRevitModel model = _revitModelManager == null ? null : _revitModelManager.ActiveRevitModel;
            _modelComponentManager = model == null ? null : model.ModelComponentManager;
            Result = Result.Succeeded;
        }
    }
}

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands
{
    /// <summary>
    /// An entry of the add-in's menus (a command), by its name.
    /// </summary>
    public interface IMenuLoaderItem
    {
        string GetName();
    }

    public abstract partial class ComponentBaseCreationCommand<T> : IMenuLoaderItem
    {
        /// <summary>
        /// The command's name on the ribbon (its class name when it has none there).
        /// </summary>
        public string GetName()
        {
            string name;
            return TypeToCommandNameDict != null && TypeToCommandNameDict.TryGetValue(GetType(), out name) ? name : GetType().Name;
        }
    }
}
