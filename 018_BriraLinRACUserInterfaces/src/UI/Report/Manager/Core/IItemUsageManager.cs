/*
 * Records usage of method items by id, builds an item's full number text, and can reset.
 */
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;

namespace BriraLin.RAC.UserInterfaces.UI.Report.Manager.Core
{
  public interface IItemUsageManager
  {
    string GetFullNumberText(MethodItemQd methodItem);
    void AddUseRecord(string methodItemId);
    void Reset();
  }
}
