using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands;
using IFamilyInstance = BriraLin.RvtWrapper.Core.DB.IFamilyInstance;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models
{
    /// <summary>
    /// The other half of a column's layout info: the planned column it repeats, and its offset from
    /// its host; the data its family instance is made from.
    /// </summary>
    public partial class GouZaoZhuLayoutInfo : IOffsetLayoutInfo
    {
        public GouZaoZhuLayoutInfo Instance { get; set; }

        public bool NeedOffsetInfo { get; set; }

        /// <summary>
        /// The offset (mm).
        /// </summary>
        public double NormalOffset { get; set; }

        /// <summary>
        /// The instance's data: at the info's point (or the planned column's) on the level of its
        /// wall's storey, of its family symbol (none chosen: the column type of its size, as the
        /// column service takes it), a column.
        /// </summary>
        public FamilyInstanceCreationData CreateCreationData(Document document)
        {
            var info = LayoutPoint == null && Instance != null ? Instance : this;
            FamilySymbol symbol = info.GzFamilySymbol ?? new Addins.RvtCommands.ComponentCreationCommands.GouZaoZhuCommands.GouZaoZhuColumnService(document, null).SymbolOf(info.Width, info.Length);
            var point = info.LayoutPoint == null ? XYZ.Zero : new XYZ(info.LayoutPoint.X, info.LayoutPoint.Y, info.LayoutPoint.Z);
            var level = new FilteredElementCollector(document).OfClass(typeof(Level)).Cast<Level>()
                .Where(l => l.Elevation <= point.Z + 1e-6).OrderBy(l => l.Elevation).LastOrDefault();
            return new FamilyInstanceCreationData
            {
                InsertPoint = point,
                SymbolId = symbol == null ? ElementId.InvalidElementId : symbol.Id,
                HostId = level == null ? ElementId.InvalidElementId : level.Id,
                Structural = StructuralType.Column
            };
        }
    }

    /// <summary>
    /// The data a family instance is made from.
    /// </summary>
    public class FamilyInstanceCreationData
    {
        public XYZ InsertPoint { get; set; }

        public ElementId SymbolId { get; set; }

        public ElementId HostId { get; set; }

        public StructuralType Structural { get; set; }
    }

    /// <summary>
    /// A space of a layout: a plan view by its id and name.
    /// </summary>
    public class DistributedSpace
    {
        public ElementId SpaceId { get; set; }

        public string SpaceName { get; set; }
    }

    /// <summary>
    /// The windows of the automatic layouts.
    /// </summary>
    public enum AutoLayoutWindow
    {
        GouZaoZhu = 1
    }

    /// <summary>
    /// The record of an instance made by a layout.
    /// </summary>
    public class FamilyCreationInfo
    {
        public ComponentType ComponentType { get; set; }

        public DateTime CreationTime { get; set; }

        public int FamilyInstanceId { get; set; }

        public string LayoutedFamilyInfo { get; set; }

        public int AutoLayoutType { get; set; }
    }

    /// <summary>
    /// The record of a layout: its kind, the family's size and the layout's parameters, the choices
    /// made, the level, host and offset, the family type.
    /// </summary>
    public class FamilyCreationHistory
    {
        public AutoLayoutWindow AutoLayoutType { get; set; }

        public XYZ FamilyLayoutParam { get; set; }

        public double[] LayoutParam { get; set; }

        public object ShortcutsChooseOptions { get; set; }

        public object FamilyCenter { get; set; }

        public double FamilyOffsetToCenter { get; set; }

        public double FamilyGenerateLevelHeight { get; set; }

        public object ParentElement { get; set; }

        public double OffsetValue { get; set; }

        public object LayoutFamilyType { get; set; }
    }

    /// <summary>
    /// Lengths of the layouts.
    /// </summary>
    public static class DoubleUtil
    {
        public static double MMToFeet(double millimetres)
        {
            return millimetres / 304.8;
        }
    }

    /// <summary>
    /// The host model codes of the columns placed (code, element id), kept for the session.
    /// </summary>
    public static class HmcConfigController
    {
        private static readonly List<string> entries = new List<string>();

        public static IList<string> Entries
        {
            get { return entries; }
        }

        public static void savetoconfig(string entry)
        {
            if (!entries.Contains(entry)) entries.Add(entry);
        }
    }

    /// <summary>
    /// A plain information window's settings.
    /// </summary>
    public class InfoWindow
    {
        public string Title { get; set; }

        public bool ShowIcon { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public bool ShowMinButton { get; set; }

        public bool ShowMaxRestoreButton { get; set; }

        public object Content { get; set; }
    }

    /// <summary>
    /// The creation commands' transactions and messages.
    /// </summary>
    public static class UIEnvironment
    {
        public static string GenerateTransactionName(string commandId)
        {
            return commandId + "_" + DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Runs the work in the group (started when it is not yet and no transaction is open: the
        /// work then runs in the open one).
        /// </summary>
        public static void TransactGroupLogAction(TransactionGroup group, Action work)
        {
            if (!group.HasStarted() && !TransactionIsOpen()) group.Start();
            work();
        }

        /// <summary>
        /// Runs the work in the transaction (started and committed when it is not open yet and no
        /// other transaction is open: the work then runs in the open one).
        /// </summary>
        public static void TransactLogAction(Transaction transaction, Action work)
        {
            bool own = !transaction.HasStarted() && !TransactionIsOpen();
            if (own) transaction.Start();
            work();
            if (own) transaction.Commit();
        }

        /// <summary>
        /// A transaction of the running command's document is open.
        /// </summary>
        private static bool TransactionIsOpen()
        {
            return RvtUtils.ActiveDocument != null && RvtUtils.ActiveDocument.IsModifiable;
        }

        public static void ShowWarningMessage(string message)
        {
            MessageBox.Show(message, "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static void ShowInfoWindow(Action<InfoWindow> setUp)
        {
            var window = new InfoWindow();
            setUp(window);
            MessageBox.Show(Convert.ToString(window.Content, CultureInfo.CurrentCulture), window.Title);
        }
    }

    /// <summary>
    /// The view after a layout: it shows the placed instances.
    /// </summary>
    public class GouZaoZhuViewAdjuster
    {
        private readonly object view;
        private readonly Document document;
        private readonly IList<IFamilyInstance> instances;

        public GouZaoZhuViewAdjuster(object view, Document document, IList<IFamilyInstance> instances, double viewSize = 0)
        {
            this.view = view;
            this.document = document;
            this.instances = instances;
        }

        /// <summary>
        /// The placed instances are selected in the active view.
        /// </summary>
        public void FireAdjustView()
        {
            var watcher = BriraLin.Framework.MefContainer.Container == null ? null
                : BriraLin.Framework.MefContainer.Container.GetExportedValueOrDefault<BriraLin.RAC.UserInterfaces.Common.Utils.SelectionChangedWatcher>();
            if (watcher == null || watcher.ActiveUIDocument == null || watcher.ActiveUIDocument.Document != document) return;
            watcher.ActiveUIDocument.Selection.SetElementIds(instances.Select(i => new ElementId(i.Id.IntegerValue)).ToList());
        }

        /// <summary>
        /// The selection of the placed instances is let go.
        /// </summary>
        public void CloseShortcutsMenu()
        {
            var watcher = BriraLin.Framework.MefContainer.Container == null ? null
                : BriraLin.Framework.MefContainer.Container.GetExportedValueOrDefault<BriraLin.RAC.UserInterfaces.Common.Utils.SelectionChangedWatcher>();
            if (watcher == null || watcher.ActiveUIDocument == null || watcher.ActiveUIDocument.Document != document) return;
            watcher.ActiveUIDocument.Selection.SetElementIds(new List<ElementId>());
        }
    }

    /// <summary>
    /// The column width data of the instances made from a planned column, and their moves.
    /// </summary>
    public static class ColumnInstanceExtensions
    {
        private static readonly ConditionalWeakTable<IFamilyInstance, object> widths = new ConditionalWeakTable<IFamilyInstance, object>();

        /// <summary>
        /// The planned column's width (and length) as its instance's width data.
        /// </summary>
        public static object GetColumnWidthData(this GouZaoZhuLayoutInfo info)
        {
            return new[] { info.Width, info.Length };
        }

        public static void SetColumnWidthData(this IFamilyInstance instance, object data)
        {
            widths.Remove(instance);
            widths.Add(instance, data);
        }

        /// <summary>
        /// Moves the instance so its location point is the point.
        /// </summary>
        public static void MoveTo(this IFamilyInstance instance, XYZ point)
        {
            var wrapper = instance as BriraLin.RvtWrapper.DB.Element;
            var location = wrapper == null ? null : wrapper.RvtElement.Location as LocationPoint;
            if (location == null) return;
            location.Move(point - location.Point);
        }
    }
}
