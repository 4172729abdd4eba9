namespace BriraLin.RAC.Core.Core.CalDbManager
{
    /// <summary>
    /// The rule database a project model calculates with: the file its data (and method templates) were
    /// loaded from.
    /// </summary>
    public class RuleDefinition
    {
        /// <summary>
        /// The rule data file (CalDbData.Path); null or empty when the data came from no file.
        /// </summary>
        public string DataRulesFilePath { get; set; }
    }
}
