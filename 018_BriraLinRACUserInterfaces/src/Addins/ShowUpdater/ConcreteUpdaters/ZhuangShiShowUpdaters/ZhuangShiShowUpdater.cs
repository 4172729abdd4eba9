/*
 * Shared base for the finish-category updaters: it supplies one Execute for every subclass, so
 * each subclass overrides only the ID, name and information.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.RevitUtilities;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.ShowUpdater.ConcreteUpdaters.ZhuangShiShowUpdaters
{
    public abstract class ZhuangShiShowUpdater : BaseShowUpdater
    {
        public override void Execute(UpdaterData data)
        {

        }

    }
}
