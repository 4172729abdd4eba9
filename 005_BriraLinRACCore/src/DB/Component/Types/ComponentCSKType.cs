namespace BriraLin.RAC.Core.DB.Component.Types
{
    /// <summary>The criteria a wall may be marked with (a parameter of the criterion's name set on it).</summary>
    public enum ComponentCSKType
    {
        CskOblastRazdelnii
    }
}
