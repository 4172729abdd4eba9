namespace BriraLin.RAC.UserInterfaces.ItemSchedule
{
  /// <summary>
  /// A structure-info entry as the summary's charts show it.
  /// </summary>
  internal class StructureChartInfoModel : StructureInfoModel
  {
  }
}
