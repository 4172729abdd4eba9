using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.Configs
{
    /// <summary>
    /// Installs the 3D viewer the collaboration server hands out.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class Install3DCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            return CollaborationServer.Unreachable("安装三维", "下载安装三维组件");
        }
    }

    /// <summary>
    /// Installs the collaboration server's full 3D model checker.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class InstallComplete3DChecker : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            return CollaborationServer.Unreachable("安装三维检查", "下载安装三维模型检查");
        }
    }

    /// <summary>
    /// Installs the basic edition of the collaboration server's 3D model checker.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class InstallComplete3DCheckerForBase : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            return CollaborationServer.Unreachable("安装三维检查", "下载安装三维模型检查（基础版）");
        }
    }
}
