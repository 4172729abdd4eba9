/*
 * Revit external command, run in manual transaction mode, that keeps the inherited creation
 * workflow and only supplies the component type its layout uses, ComponentType.YaDing.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Windows;
using System.Windows.Controls;
using ComponentType = BriraLin.RAC.Core.DB.Component.Types.ComponentType;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.GuoLiangChuangTaiCommands
{
    [Transaction(TransactionMode.Manual)]
    public class ChuangTaiCreationCommand : GuoLiangChuangTaiBaseCommand
    {
        protected override ComponentType LayoutComponentType { get { return ComponentType.YaDing; } }
    }
}
