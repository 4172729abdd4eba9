namespace BriraLin.RAC.UserInterfaces.Coordination.Initializer
{
    /// <summary>The error list's repair run in Revit's API context: the repair the list hands it (RepairEvent).</summary>
    public class AutoRepairErrorExternalEventHandler : BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage.ExternalEvent.RepairEvent
    {
    }
}
