namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// Flags: AnalysisAll is both bits, so a check on one part should test the bit, not compare for
    /// equality.
    /// </summary>
    [System.Flags]
    public enum AnalysisStatus
    {
        AnalysisGeometry = 0x0001,
        AnalysisCalculation = 0x0002,
        AnalysisAll = AnalysisGeometry | AnalysisCalculation,

    }
}
