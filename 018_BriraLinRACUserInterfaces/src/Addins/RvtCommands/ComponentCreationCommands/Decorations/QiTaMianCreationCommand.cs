/*
 * Other-surface division command that only supplies the component type, type name and transaction
 * name, which CurveComponentCreationBaseCommand uses to do the creation.
 */
using Autodesk.Revit.Attributes;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Decorations
{
    /// <summary>
    /// 其他面划分命令类
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class QiTaMianCreationCommand : CurveComponentCreationBaseCommand
    {
        protected override BriraLin.RAC.Core.DB.Component.Types.ComponentType ComponentType
        {
            // The enum value handed to the base command; the wall and wall-group commands differ
            // from this one only in this value and the two strings below.
            get { return BriraLin.RAC.Core.DB.Component.Types.ComponentType.Qitamianhuafenxingshi; }
        }

        protected override string TypeName
        {
            get { return "其他面"; }
        }

        protected override string TransactionName
        {
            get { return "添加其他面划分"; }
        }
    }
}
