namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models
{
    /// <summary>
    /// The "(no value)" entry of a value list.
    /// </summary>
    public sealed class ConnectCompUnKnown : ReqValue
    {
        public static readonly ConnectCompUnKnown Instance = new ConnectCompUnKnown();

        private ConnectCompUnKnown()
            : base("(no value)")
        {
        }
    }
}
