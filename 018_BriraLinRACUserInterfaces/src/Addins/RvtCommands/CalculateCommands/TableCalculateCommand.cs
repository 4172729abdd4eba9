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
using BriraLin.RAC.Entities.Wires;
using BriraLin.RAC.UserInterfaces.Addins.Services.CalculateService;
using BriraLin.RAC.Mef.Interface;
using Newtonsoft.Json;

#endregion

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.CalculateCommands
{
    /// <summary>
    /// Manual transaction mode means Revit opens no transaction for this command, so any model
    /// edits must be wrapped in a transaction the command starts itself.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class TableCalculateCommand : BaseCommand
    {
        /// <summary>
        /// 内部执行
        /// </summary>
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Returning Succeeded tells Revit the command completed, so the message and elements
            // arguments are not reported back to the user.
            return Result.Succeeded;
        }
    }
}
