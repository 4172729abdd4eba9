using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.MenuCommands;
using BriraLin.RAC.Core.DB.Component.Facades;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands;
using BriraLin.RAC.Core.DB.Component.Facades.Attributes;
using BriraLin.RAC.Core.DB.Component.Instances.Properties;
using BriraLin.RAC.Core.DB.Component.Factories.ParameterDataFactories;
using BriraLin.RAC.Core.DB.Component.Instances.Properties.Quantities;
using BriraLin.RAC.Core.DB.Component.Parameters;
using BriraLin.RAC.Core.DB.Component.Instances.Classification;
using BriraLin.RAC.Core.DB.Component.Instances.Classification.Location;
using BriraLin.RAC.Core.DB.Component.DataProviders;
using BriraLin.RAC.Core.DB.Component.Configuration;
using BriraLin.RAC.Core.DB.Component.Factories.Bases;
using BriraLin.RAC.Core.DB.Component.Properties;
using BriraLin.RAC.Core.DB.Component.Classification.Locations;
using BriraLin.RAC.Core.DB.Component.Instances.Properties.Units;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.Component.Factories.Validators;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Instances.Relations.Types;
using BriraLin.RAC.Core.DB.Component.Classification.Filters;
using BriraLin.RAC.Core.DB.Component.DataProviders.Relationers;
using BriraLin.RAC.Core.DB.Component.Instances.Classification.Location.Path;
using BriraLin.RAC.Core.DB.Component.Instances.Classification.Location.Path.Types;
using BriraLin.RAC.Core.DB.Component.Classification.Conditions;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs;
using BriraLin.RAC.Core.DB.Utilities;
using BriraLin.RAC.Core.Adapters.QuantityCalcExpressions;
using BriraLin.RAC.Core.Core.ComponentManager.CommandArgs;
using BriraLin.RAC.Core.DB.Component.Factories.QuantityDataFactories;
using BriraLin.RAC.Core.DB.Component.Instances.Types;
using BriraLin.RAC.Core.DB.Component.Instances.Relations;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QiangCreators.ViewModels;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseComponentCreators.ViewModels;
using BriraLin.RAC.Core.DB.Component.Factories.LocationDataFactories.Bases;
using BriraLin.RAC.RAC.RevitCore.Common.Geometries;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.HuanchongCreators.ViewModels;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.HuanchongCreators.Views;
using BriraLin.RAC.RevitCore.Common.PropertyAssignments.CopyCatPropertyAssignments.Commands;
using BriraLin.RAC.RevitCore.Common.PropertyAssignments.CopyCatPropertyAssignments.Details;
using BriraLin.BIMClient.ClientCore.Geometries;
using Microsoft.Practices.Prism.MefExtensions;
using BriraLin.RAC.Core.DB.Component;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.ExtensibleStorage;
using BriraLin.RAC.BIMClient.ClientCore.Geometries;
using BriraLin.RAC.RevitCore.Components;
using BriraLin.RAC.RevitCore.Common.Geometries.Creations;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.RevitCore.Components.RevitComponentServices;
using BriraLin.RAC.RevitCore.Common.Commands.Utilities;
using BriraLin.RAC.RevitCore.Common.Geometries.Selections;
using BriraLin.RAC.RevitCore.Common.Geometries.Intersections;
using BriraLin.RAC.Core.DB.Component.Types.CompositeComponents;
using BriraLin.RAC.RevitCore.Common.Geometries.Checks;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.TuFangs
{
    /// <summary>
    /// Manual transaction mode means the command itself must open and commit any transaction before
    /// it changes the model. Manual regeneration means geometry read after an edit may be stale
    /// until regeneration.
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class JianZhuFanWeiCreationCommand : BaseCommand
    {
        /// <summary>
        /// As shown, this always returns Cancelled, so running the command leaves the model
        /// unchanged.
        /// </summary>
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            return Result.Cancelled;
        }
        /// <summary>
        /// Takes the ids of picked elements and the running application. The body is empty, so
        /// calling it has no effect on the model.
        /// </summary>
        protected void CreateComponent(IList<ElementId> wallIds, UIApplication uiApp)
        {
        }

        /// <summary>
        /// Names the built-in Revit command for floor by face. This member is protected and not an
        /// override, so only this class or a subclass reading it directly would use it, for example
        /// to post that command.
        /// </summary>
        protected Autodesk.Revit.UI.PostableCommand RevitPostableCommand
        {
            get
            {
                // Returning a fixed value means every access yields the same postable command
                // regardless of the selection.
                return Autodesk.Revit.UI.PostableCommand.FloorByFaceModeling;
            }
        }
    }

}
