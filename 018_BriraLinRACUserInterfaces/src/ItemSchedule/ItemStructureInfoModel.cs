/*
 * Node model for item-schedule grids and trees that extends the DataComputationViewModel filter
 * item with a chapter order, a measure order, a string value and a list of method items. Each
 * property reads and writes its own backing field directly, with no checks and no change
 * notification.
 */
#region

using System.Linq; using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models;
using C1.WPF.C1Chart;
using IMethodItem = BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.IMethodItemSummary;
using IRealWorkSummary = BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.IRealWorkSummary;
using BriraLin.RAC.UserInterfaces.UI.Report.Helper;

#endregion

namespace BriraLin.RAC.UserInterfaces.ItemSchedule
{
  internal class ItemStructureInfoModel : StructureInfoModel
  {
    private ChapterOrderInfo _currentOrderInfo;

    private MeasureOrderInfo _currentParameterOrderInfo;

    private string _itemFilter;

    private IList<MethodItemModel> _usageMarkParameters;

    public ChapterOrderInfo CurrentOrderInfo
    {
      get { return _currentOrderInfo; }
      set { _currentOrderInfo = value; }
    }

    public MeasureOrderInfo CurrentParameterOrderInfo
    {
      get { return _currentParameterOrderInfo; }
      set { _currentParameterOrderInfo = value; }
    }

    /// <summary>
    /// The value is stored in _itemFilter, so the property name and the field name differ.
    /// </summary>
    public string AssignedConversion
    {
      get { return _itemFilter; }
      set { _itemFilter = value; }
    }

    /// <summary>
    /// The setter keeps the list reference that is passed in, so later changes made through that
    /// reference show up here.
    /// </summary>
    public IList<MethodItemModel> UsageMarkParameters
    {
      get { return _usageMarkParameters; }
      set { _usageMarkParameters = value; }
    }
  }
}
