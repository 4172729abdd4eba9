#region Using Directices

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Common.Util;
using Microsoft.Practices.Prism.UnityExtensions;
using BriraLin.RAC.Core.Services;
using BriraLin.RAC.Core.Models.RvtServices;
using BriraLin.RAC.Core.Models;
using BriraLin.RAC.Core;
using BriraLin.RAC.Modeling.Entities.Products;
using BriraLin.RAC.Common;
using BriraLin.RAC.Entities;
using System.Windows.Controls;
using BriraLin.RAC.Mef;
using BriraLin.RAC.Core.Interface;
using System.Xml.Serialization;
using BriraLin.RAC.UserInterfaces.Addins.Ribbon.XmlData;
using BriraLin.RAC.UserInterfaces.Addins.Ribbon;
using BriraLin.RAC.UserInterfaces.Views;
using BriraLin.RAC.UserInterfaces.Addins.Services.CalculateService;
using BriraLin.RAC.Mef.Interface;
using Revit.SDK.Samples.TransactionAPI.CS;
using Newtonsoft.Json;
using MessageBox = System.Windows.MessageBox;
using BriraLin.RAC.Entities.Parts;
using BriraLin.RAC.Entities.Wires;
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
        /// Called through BaseCommand. Returning Succeeded tells Revit the command completed, so
        /// nothing is rolled back and no message is shown.
        /// </summary>
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return Result.Succeeded;
        }
    }
}
