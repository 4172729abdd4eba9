namespace BriraLin.RAC.Common.Resources
{
    /// <summary>
    /// Error and warning texts the IO services log.
    /// </summary>
    internal static class Error
    {
        /// <summary>
        /// {0}: the table that a project file of an older version lacks.
        /// </summary>
        public const string TableNotExist = "Table {0} not found in database.";
    }
}
