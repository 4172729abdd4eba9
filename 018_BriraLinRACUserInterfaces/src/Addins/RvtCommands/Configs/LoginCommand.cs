using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using BriraLin.Services;
using BriraLin.Services.Request;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.Configs
{
    /// <summary>
    /// Signs in through the collaboration client: the user its session on this machine is logged on
    /// with. The server behind the client is not part of this product.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class LoginCommand : IExternalCommand, IExternalCommandAvailability
    {
        public bool IsCommandAvailable(UIApplication applicationData, Autodesk.Revit.DB.CategorySet selectedCategories)
        {
            return true;
        }

        public Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            RacUser racUser = new SecretParam(null).GetLatestSecret();
            if (racUser == null)
            {
                return CollaborationServer.Unreachable("登录", "登录");
            }
            TaskDialog.Show("登录", "已登录：" + racUser.Name);
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// Signs in to a project as another user: only the collaboration server can do that.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ChangeProjectLoginCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            return CollaborationServer.Unreachable("切换登录", "切换工程的登录用户");
        }
    }

    /// <summary>
    /// What the commands that need the collaboration server tell: no server can be reached from here.
    /// </summary>
    internal static class CollaborationServer
    {
        public static Result Unreachable(string title, string action)
        {
            TaskDialog.Show(title, "未能连接协同服务器，无法" + action);
            return Result.Cancelled;
        }
    }
}
