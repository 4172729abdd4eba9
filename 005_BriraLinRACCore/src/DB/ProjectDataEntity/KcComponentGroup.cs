namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    /// <summary>
    /// A component group of another product's construction output (its quota, quantity, spans and
    /// options), which the project output XML lists; no component of this product makes one.
    /// </summary>
    public class KcComponentGroup
    {
        public QuotaName QuotaName { get; set; }
        public string PName { get; set; }
        public double QuotaValue { get; set; }
        public string Direction1Name { get; set; }
        public double Direction1 { get; set; }
        public string Direction2Name { get; set; }
        public double Direction2 { get; set; }
        public string NolawSpanName { get; set; }
        public double NolawSpan1 { get; set; }
        public double NolawSpan2 { get; set; }
        public double NolawSpan3 { get; set; }
        public int SelRebar { get; set; }
        public int SelectStyle { get; set; }
    }
}
