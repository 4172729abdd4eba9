namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    /// <summary>
    /// A quota a construction group is output under: its code, name and unit.
    /// </summary>
    public class QuotaName
    {
        public string SelCode { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
    }
}
