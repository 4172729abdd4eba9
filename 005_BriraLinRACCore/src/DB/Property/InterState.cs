namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// Whether a calculation succeeded (InterResult.State, over IsSucceed).
    /// </summary>
    public enum InterState
    {
        Failed,
        Successful
    }

    public partial class InterResult
    {
        public InterState State
        {
            get { return IsSucceed ? InterState.Successful : InterState.Failed; }
            set { IsSucceed = value == InterState.Successful; }
        }
    }
}
