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
        // The calculate-all dialog's output modes: a file for the cost program, the cost program's own
        // transfer, none, a manual export without and with fees.
        FileMode,
        LogicMentMode,
        NoTouch,
        None,
        FeeeMode,
    }
}
