namespace BriraLin.RAC.Core.Api
{
    /// <summary>
    /// The kind of item database a picker lists: none yet, or a rule database in use (Fj).
    /// </summary>
    public enum ProDbType
    {
        Undefined,
        Fj
    }

    /// <summary>
    /// Whose item an item of a picker is (the picker screens: Ma, Sys, Glf).
    /// </summary>
    public static class OwnerShip
    {
        public const string Ma = "Ma";
        public const string Sys = "Sys";
        public const string Glf = "Glf";
    }
}
