/*
 * Area-plan command whose work lives in AreaPlanCreationBaseCommand. This subclass only supplies
 * the JianZhuMianJi area scheme and a schema name from GetSchemaName with both flags true.
 */
#region Reference

using System;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiCreators.ViewModels;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands.AreaPlanCreationBaseCommands;

#endregion


namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Areas
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class CreateAreaPlanCommand : AreaPlanCreationBaseCommand
    {
        /// <summary>
        /// Overrides the base scheme with a constant, the same on every read.
        /// </summary>
        protected override UserDefinedAreaScheme AreaScheme
        {
            get { return UserDefinedAreaScheme.JianZhuMianJi; }
        }             
        protected override String SchemaName
        {
            get
            {
                // 防火分区平面图
                return this.GetSchemaName(true, true);
            }
        }               
    }
}
