namespace BriraLin.RAC.StorageLib.Manager.Classes.Core.Cost
{
    /// <summary>
    /// A row of a cost summary: its total (合计), its main-material total (主材合计) and its other
    /// cost 1 (其他1), in yuan.
    /// </summary>
    public class SummaryRow
    {
        public decimal HJ { get; set; }

        public decimal ZCHJ { get; set; }

        public decimal QT1 { get; set; }
    }
}
