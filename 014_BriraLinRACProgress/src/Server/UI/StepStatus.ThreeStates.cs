/*
 * Lists three step states; NotStarted is 0, so it is the default StepStatus value.
 */
namespace BriraLin.RAC.Progress.Server.UI
{
    public enum StepStatus
    {
        NotStarted,
        Processing,
        Done
    }
}
