using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.DB.Component.Classifications;
using BriraLin.RAC.Modeling.Core.Manager.ComponentFactory;
using BriraLin.RAC.UserInterfaces.Addins.AppUtils;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Base.Models;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.JiaoShouJias
{
    /// <summary>
    /// The other half of the scaffolding area-plan command: the document it works in.
    /// </summary>
    public partial class CreateJsjAreaPlan
    {
        protected Document Document
        {
            get { return DocumentService.Instance.CurrentDocument; }
        }
    }

    /// <summary>
    /// The other half of the manual scaffolding command: the document its lines were picked in, its
    /// name, and its transactions.
    /// </summary>
    public partial class ManualCreateJiaoShouJia
    {
        protected UIDocument Uidoc
        {
            get { return ChooseElementsSelectionFilter.LastUIDocument; }
        }

        protected Document Document
        {
            get { return Uidoc == null ? null : Uidoc.Document; }
        }

        /// <summary>
        /// The command's name on the ribbon (its class name when it has none there).
        /// </summary>
        protected string CommandName
        {
            get
            {
                string name;
                return TypeToCommandNameDict != null && TypeToCommandNameDict.TryGetValue(GetType(), out name) ? name : GetType().Name;
            }
        }

        /// <summary>
        /// Runs the work in a transaction of the document named for the command.
        /// </summary>
        protected void ExecuteTransaction(Document document, Action work)
        {
            using (var transaction = new Transaction(document, CommandName))
            {
                transaction.Start();
                work();
                transaction.Commit();
            }
        }
    }

    /// <summary>
    /// The other half of the scaffolding boundary command: the boundary it edits, the run's data
    /// and document, the schema its areas are rebuilt by, and the error of its last edit.
    /// </summary>
    public partial class ModifyJsjBoundary
    {
        private BoundaryModel model = new BoundaryModel();

        /// <summary>
        /// The scaffolding boundary edited (the project's, in use).
        /// </summary>
        protected BoundaryModel Model
        {
            get { return model; }
            set { model = value; }
        }

        protected ExternalCommandData CommandData { get; set; }

        protected Document Document
        {
            get { return CommandData == null || CommandData.Application.ActiveUIDocument == null ? null : CommandData.Application.ActiveUIDocument.Document; }
        }

        protected ComponentSchema ComponentSchema { get; set; }

        protected string SchemaName
        {
            get { return AreaPlanName; }
        }

        /// <summary>
        /// The boundary's state, why its areas are rebuilt, and how.
        /// </summary>
        protected EntityStatus ComponentStatus
        {
            get { return Model.Status; }
        }

        protected string Reason
        {
            get { return CommandExecuteName; }
        }

        protected string Operation
        {
            get { return "修改"; }
        }

        public string ErrorMessage { get; protected set; }

        /// <summary>
        /// The user is told the edit failed (with its error).
        /// </summary>
        protected void NotifyCurve()
        {
            if (!string.IsNullOrEmpty(ErrorMessage))
            {
                TaskDialog.Show(CommandExecuteName, ErrorMessage);
            }
        }
    }
}
