/*
 * Formats for exporting solids; the export methods default to Sat.
 */
namespace BriraLin.RAC.Core.Calculate.CalculateEngine
{
    public enum FileFormat
    {
        Sat,
        Rfa
    }
}
