namespace BriraLin.GclZaojiaAPI.DB.Enum
{
    /// <summary>
    /// Null is value 0 and therefore the default of an unset field.
    /// </summary>
    public enum ZuofaMode
    {
        Null,
        Swl,
        QdDe,
    }
}
