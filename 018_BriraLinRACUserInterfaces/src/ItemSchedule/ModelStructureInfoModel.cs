/*
 * Filter item whose Items list holds model computation entries.
 */
using BriraLin.RAC.UserInterfaces.UI.DataFilters.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ItemSchedule
{
  internal class ModelStructureInfoModel : FilterItemViewModel<ModelDataComputationViewModel>
  {
  }
}
