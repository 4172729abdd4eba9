namespace BriraLin.RAC.UserInterfaces.Addins.Data
{
    /// <summary>
    /// Message published through MessageEvent&lt;WaitingPopup&gt;: a command opens the waiting
    /// indicator before long work and closes it afterwards.
    /// </summary>
    public class WaitingPopup
    {
        public enum WaitingState
        {
            Open,
            Close
        }

        public WaitingPopup(WaitingState state)
        {
            State = state;
        }

        public WaitingState State { get; private set; }
    }
}
