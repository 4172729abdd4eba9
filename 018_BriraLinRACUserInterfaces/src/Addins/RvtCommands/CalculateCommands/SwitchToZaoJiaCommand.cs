#region Using Directices

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.GclAddIn;
using BriraLin.RAC.Common;
using System.Windows.Controls;
using System.Xml.Serialization;
using BriraLin.RAC.UserInterfaces.Addins.Ribbon.XmlData;
using BriraLin.RAC.UserInterfaces.Addins.Ribbon;
using MessageBox = System.Windows.MessageBox;
using ActivateClient;

#endregion

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.CalculateCommands
{
    /// <summary>
    /// Manual transaction mode means Revit opens no transaction for this command, so any model
    /// change made here must run inside a transaction the command starts itself. Manual
    /// regeneration leaves regenerating the model to the command.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class SwitchToZaoJiaCommand : BaseCommand
    {
        /// <summary>
        /// Called through BaseCommand: brings the cost program up (started through its session when
        /// it isn't connected). Returning Succeeded tells Revit the command completed, so nothing is
        /// rolled back and no message is shown.
        /// </summary>
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            var addInAppManager = AddInStartup.GetInstance().IoCContainer.GetInstance<IAddInAppManager>();
            if (!addInAppManager.ZaoJiaIsConnected && !addInAppManager.StartupZaoJia())
            {
                throw new ExchangeAbortPromptException("造价程序未能启动");
            }
            addInAppManager.ZaoJiaSession.ActivateZaoJia();
            return Result.Succeeded;
        }
    }
}
