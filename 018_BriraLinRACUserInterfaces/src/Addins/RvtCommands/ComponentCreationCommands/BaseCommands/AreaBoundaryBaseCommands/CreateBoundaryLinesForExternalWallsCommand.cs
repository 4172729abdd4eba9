/*
 * Area-boundary command set up through overrides of AreaBoundaryCreationBaseCommand. Its plan name
 * comes from GetAreaPlanName(false); it is always enabled, carries a fixed display name and
 * reports false for IsUsedToArea.
 */
#region Reference

using System;
using System.Windows;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiCreators.ViewModels;


 
#endregion


namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands.AreaBoundaryBaseCommands
{
    [Transaction(TransactionMode.Manual)]
    public class CreateBoundaryLinesForExternalWallsCommand : AreaBoundaryCreationBaseCommand
    {
        /// <summary>
        /// 平面图名称
        /// </summary>
        public override String AreaPlanName
        {
            get
            {
                // 墙面边界线平面图
                return this.GetAreaPlanName(false);
            }
        }

        public override Boolean CommandIsEnable
        {
            // A constant true, so this property never disables the command.
            get { return true; }
        }

        public override String CommandExecuteName
        {
            get { return "提取墙边界"; }
        }

        public override Boolean IsUsedToArea
        {
            get { return false; }
        }
    }
}
