/*
 * Wall-group division command that passes its component type, type name and transaction name to
 * CurveComponentCreationBaseCommand, which performs the creation.
 */
using Autodesk.Revit.Attributes;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Decorations
{
    /// <summary>
    /// 墙群划分命令类
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class QiangQunCreationCommand : CurveComponentCreationBaseCommand
    {
        protected override ComponentType ComponentType
        {
            // Qiangqunhuafenxingshi is the enum value that the base command receives for
            // wall-group divisions.
            get { return ComponentType.Qiangqunhuafenxingshi; }
        }

        protected override string TypeName
        {
            get { return "墙群"; }
        }

        protected override string TransactionName
        {
            // Name of the transaction that adds the wall-group division.
            get { return "添加墙群划分"; }
        }
    }
}
