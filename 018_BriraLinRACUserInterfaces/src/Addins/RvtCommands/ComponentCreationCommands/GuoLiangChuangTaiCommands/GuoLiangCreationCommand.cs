using Autodesk.Revit.Attributes;
using BriraLin.RAC.Core.DB.Component.Types;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.GuoLiangChuangTaiCommands
{
    /// <summary>
    /// Command whose only specialisation is the component type it lays out; all behaviour comes
    /// from the base command.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class GuoLiangCreationCommand : GuoLiangChuangTaiBaseCommand
    {
        /// <summary>
        /// Returns GuoLiang, so the base command collects, lays out and records lintel components
        /// for this command.
        /// </summary>
        protected override Core.DB.Component.Types.ComponentType LayoutComponentType
        {
            get { return ComponentType.GuoLiang; }
        }

        public GuoLiangCreationCommand() { }
    }
}
