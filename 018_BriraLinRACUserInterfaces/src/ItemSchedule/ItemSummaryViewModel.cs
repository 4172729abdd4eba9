/*
 * Registers one shared MEF part that gets a method-item summary, a real-work summary and an item
 * usage manager through property imports. It exposes read-only collections of structure and chart
 * models for grid, tree and chart views. Imported properties are null until the container fills
 * the imports, so a constructor cannot use them.
 */
#region

using BriraLin.RAC.Common.Messages;
using BriraLin.RAC.UserInterfaces.Common.Converters;
using BriraLin.RAC.UserInterfaces.UI.GclOutService;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork;
using BriraLin.RAC.UserInterfaces.UI.Report.Manager.Core;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using BriraLin.RAC.UserInterfaces.UI.Report.Helper;


#endregion

namespace BriraLin.RAC.UserInterfaces.ItemSchedule
{
  /// <summary>
  /// With CreationPolicy.Shared, every import from the same container gets this same instance.
  /// </summary>
  [Export(typeof (ItemSummaryViewModel))]
  [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ItemSummaryViewModel
    {
        [Import]
        protected IMethodItemSummary MethodItemSummary { get; set; } = null;
    [Import]
        protected IRealWorkSummary RealWorkSummary { get; set; } = null;
    /// <summary>
    /// MEF can still assign this import through the private setter, while other code can only read
    /// it.
    /// </summary>
    [Import]
    public IItemUsageManager ItemUsageManager { get; private set; } = null;

    public IEnumerable<ItemStructureInfoModel> MethodItemGrid { get; }

    public IEnumerable<ItemStructureInfoModel> MethodItemTree { get; }

    public IEnumerable<StructureChartInfoModel> MethodItemChart { get; }

    public IEnumerable<StructureChartInfoModel> MethodItemChartGrid { get; }

    public IEnumerable<ItemStructureInfoModel> RealWorkTree { get; }

    public IEnumerable<StructureChartInfoModel> RealWorkChart { get; }
  }



}
