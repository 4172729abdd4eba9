/*
 * Wall-surface division command that supplies only three values, the component type, type name and
 * transaction name, to CurveComponentCreationBaseCommand, which carries out the creation.
 */
using Autodesk.Revit.Attributes;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Decorations
{
    /// <summary>
    /// 墙面划分命令类
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class QiangMianCreationCommand : CurveComponentCreationBaseCommand
    {
        protected override BriraLin.RAC.Core.DB.Component.Types.ComponentType ComponentType
        {
            // Qiangmianhuafenxingshi is the enum value that the base command receives for
            // wall-surface divisions.
            get { return BriraLin.RAC.Core.DB.Component.Types.ComponentType.Qiangmianhuafenxingshi; }
        }

        protected override string TypeName
        {
            get { return "墙面"; }
        }

        protected override string TransactionName
        {
            // Name of the transaction that adds the wall-surface division.
            get { return "添加墙面划分"; }
        }
    }
}
