using BriraLin.RAC.Core.DB.Component.Instances;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.DB.Component.Parameter;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Core.ReferenceUtilities;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.RvtApp;
using BriraLin.RAC.Core.DB.TransientInstances;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.TransientInstances.DLRCloud;
using BriraLin.RAC.Core.Types;
using BriraLin.RAC.Core.ModelInformationUtilities;
using BriraLin.RAC.Core.SingleTonInstance.DataSource;
using BriraLin.RAC.Core.DB.Component.Instances.Building;
using BriraLin.RAC.Core.DB.ParameterValues;
using BriraLin.RAC.Core.DB.Component.Instances.Building.Civil;
using BriraLin.RAC.SingleTonInstances;
using BriraLin.RAC.Core.DB.Component.Instances.Building.Finish.Wall;
using BriraLin.RAC.Core.DB.Component.Instances.Building.Finish.Floor;
using BriraLin.RAC.Core.DB.Component.Instances.Building.Finish.Ceiling;
using RevitAddInUtility;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.ShowUpdater.ConcreteUpdaters.ZhuangShiShowUpdaters
{
    /// <summary>
    /// Shared base for the finish-surface updaters: subclasses differ only in id, name and
    /// description, and all inherit this one Execute.
    /// </summary>
    public abstract class ZhuangShiShowUpdater : BaseShowUpdater
    {
        /// <summary>
        /// Left empty, so every finish updater reacts to its trigger without changing the model.
        /// </summary>
        public override void Execute(UpdaterData data)
        {

        }

    }
}
