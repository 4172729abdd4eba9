/*
 * Both commands reach the cost program through ConnectZaoJia, which starts it when no session is
 * connected. OpenWorksetCommand then reopens the last workset and brings the program to the front.
 * WorksetManageCommand walks the workset tree from its roots and shows it as indented text.
 */
using System.Collections.Generic;
using System.Text;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.GclZaojiaAPI.DB;
using BriraLin.GclZaojiaAPI.Zaojia;
using BriraLin.RAC.Core.Core.GclAddIn;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands
{
    /// <summary>
    /// Opens, in the cost program, the workset (工程段) last worked on, and brings the cost program up.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class OpenWorksetCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // If the program cannot be started, this call throws with the given message, so the
            // workset is neither opened nor activated.
            IZaojiaSession session = WorksetManageCommand.ConnectZaoJia("造价程序未能启动，无法打开工程段");
            session.OpenLastWorkset();
            session.ActivateZaoJia();
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// The cost program's worksets (工程段), a tree by parent, the active one marked.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class WorksetManageCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            IWorksetManager manager = ConnectZaoJia("造价程序未能启动，无法管理工程段").WorksetManager;
            var text = new StringBuilder();
            // Roots start at depth 0 and each level indents two more spaces: a root's child starts
            // with 2 spaces, its grandchild with 4.
            AppendWorksets(manager, manager.GetRootWorksets(), 0, text);
            // The text is empty only when there are no root worksets.
            TaskDialog.Show("工程段管理", text.Length == 0 ? "造价程序中还没有工程段" : text.ToString());
            return Result.Succeeded;
        }

        private static void AppendWorksets(IWorksetManager manager, IList<Workset> worksets, int depth, StringBuilder text)
        {
            foreach (Workset workset in worksets)
            {
                text.Append(' ', depth * 2).Append(workset.Name);
                // Worksets are matched to the active one by id. The null check covers a session
                // with no active workset.
                if (manager.ActiveWorkset != null && manager.ActiveWorkset.Id == workset.Id)
                {
                    text.Append("（当前）");
                }
                text.AppendLine();
                // The walk is depth-first, so each workset's subtree is listed directly under it,
                // before its next sibling.
                AppendWorksets(manager, manager.GetChildWorksets(workset.Id), depth + 1, text);
            }
        }

        /// <summary>
        /// The cost program's session, the program started when it isn't connected.
        /// </summary>
        internal static IZaojiaSession ConnectZaoJia(string failure)
        {
            var addInAppManager = AddInStartup.GetInstance().IoCContainer.GetInstance<IAddInAppManager>();
            // Startup is tried only when there is no connection. An already connected session
            // skips StartupZaoJia and is returned as it is.
            if (!addInAppManager.ZaoJiaIsConnected && !addInAppManager.StartupZaoJia())
            {
                throw new ExchangeAbortPromptException(failure);
            }
            return addInAppManager.ZaoJiaSession;
        }
    }
}
