namespace BriraLin.RAC.Progress.Server.UI
{
    /// <summary>
    /// Display state of one step; only Complete, Faulted and Canceled are end states.
    /// </summary>
    public enum StepStatus
    {
        /// <summary>
        /// Undone, the work to be done
        /// </summary>
        Ready,
        /// <summary>
        /// In progress, the work in progress
        /// </summary>
        InProgress,
        /// <summary>
        /// The end of the work is completed
        /// </summary>
        Complete,
        /// <summary>
        /// Faulted, the work did not complete because of an error
        /// </summary>
        Faulted,
        /// <summary>
        /// Is cancelled, the mission has been cancelled to do
        /// </summary>
        Canceled 
    }
}
