/*
 * Configures a face-based creation command for 地面 components by overriding three properties of its
 * base class: the component type, the element type name and the transaction name. It adds no
 * methods of its own.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands;
using BriraLin.RAC.UserInterfaces.Helpers;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.ViewModels;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Decorations
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class DiMianCreationCommand : FaceComponentCreationBaseCommand
    {
        /// <summary>
        /// 动态构件类型
        /// </summary>
        protected override ComponentType ComponentType
        {
            get { return ComponentType.DiMian; }
        }

        /// <summary>
        /// 图元类型名
        /// </summary>
        protected override string TypeName
        {
            get { return "地面"; }
        }

        /// <summary>
        /// 事务名称
        /// </summary>
        protected override string TransactionName
        {
            // The name is built from TypeName, so it reads "Create 地面 (Manual)", and renaming
            // TypeName changes the transaction name too.
            get { return "Create " + TypeName + " (Manual)"; }
        }
    }
}
