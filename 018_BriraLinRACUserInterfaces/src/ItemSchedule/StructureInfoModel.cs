/*
 * Filter item whose Items list holds computation entries; ItemStructureInfoModel extends it.
 */
using BriraLin.RAC.UserInterfaces.UI.DataFilters.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ItemSchedule
{
  internal class StructureInfoModel : FilterItemViewModel<DataComputationViewModel>
  {
  }
}
