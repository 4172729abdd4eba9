/*
 * Gives a Revit updater its identity: the ID comes from the static m_UpdaterId field on
 * ZhuanMoUpdaterFun, so both classes share one ID, and the name and information are fixed strings.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.RevitUtilities;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;


namespace BriraLin.RAC.UserInterfaces.Addins.ShowUpdater.ConcreteUpdaters
{
    public class ZhuanMoShowUpdater : BaseShowUpdater
    {
        public override void Execute(UpdaterData data)
        {
            
        }

        public override UpdaterId GetUpdaterId()
        {
            // The shared static field is read on every call and not cached, so the returned ID is
            // whatever ZhuanMoUpdaterFun holds at that moment.
            return ZhuanMoUpdaterFun.m_UpdaterId;
        }
        public override string GetUpdaterName()
        {
            return "ZhuanMoShowUpdater";
        }

        public override string GetAdditionalInformation()
        {
            return "ZhuanMoShowUpdater Test";
        }
        private void ModelPrintStart(object sender, Autodesk.Revit.DB.Events.FailuresProcessingEventArgs e)
        {
        }

    }
}
