namespace BriraLin.RAC.Core.DB.Enum
{
    /// <summary>
    /// The modes the screens name by their role.
    /// </summary>
    public static class ModeMap
    {
        /// <summary>
        /// The mode of the rule database the user works in: the quota (定额) database, whose method
        /// templates the method screens keep up.
        /// </summary>
        public const Mode WORKING = Mode.De;
    }
}
