using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.Core.ComponentCreator;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.ViewModels
{
    /// <summary>
    /// The layout steps of the constructional-column window: each wall of the chosen storey is an
    /// entry (GetWallLayoutInfos); its rule is found, matched, its columns counted and laid out
    /// (GouZaoZhuLayoutDialog's arithmetic), their heights set.
    /// </summary>
    public partial class GouZaoZhuLayoutViewModel
    {
        /// <summary>The project's size rules: the list the window edits becomes the project's (saved with it); without a project the rules live in the window only.</summary>
        private ObservableCollection<GouZaoZhuSizeData> GetSizeData(Document doc)
        {
            var datas = new ObservableCollection<GouZaoZhuSizeData>(AutoLayoutDataHelper.GetGouZaoZhuData());
            var model = this.RevitModelManager == null ? null : this.RevitModelManager.ActiveRevitModel;
            if (model != null && model.AutoLayoutDataManager != null)
            {
                model.AutoLayoutDataManager.GouZaoZhuSizeDatas = datas;
            }
            return datas;
        }

        /// <summary>The walls of the chosen storey, an entry each, laid out by the window's rules.</summary>
        private List<GouZaoZhuLayoutInfo> GetWallLayoutInfos()
        {
            Layer layer = this.CommonProvider.GetAllLayers().FirstOrDefault(l => l.LayerName == this.SelectedLevel);
            return this.CommonProvider.GetAllQiTiWallsInLayer(layer)
                .Select(w => new GouZaoZhuLayoutInfo { ModelInstance = w, ParentWall = w, SizeDatas = this.LayoutRule.SizeDatas })
                .ToList();
        }

        /// <summary>Whether other walls meet the entry's wall; the thickest one's thickness (mm) is kept.</summary>
        private bool GetIntersectWallResult(Document doc, GouZaoZhuLayoutInfo layoutInfo)
        {
            IList<ModelInstance> walls = this.CommonProvider.GetIntersectWalls(layoutInfo.ModelInstance);
            layoutInfo.InterSectLength = walls.Count == 0 ? (double?)null : walls.Max(w => this.CommonProvider.GetWallWidth(w));
            return walls.Count > 0;
        }

        /// <summary>Records the entry's wall and whether it stands from the storey's bottom to its top.</summary>
        private void FindIntersectFlag(GouZaoZhuLayoutInfo layoutInfo, Wall wall)
        {
            layoutInfo.Wall = wall;
            Layer layer = this.CommonProvider.GetAllLayers().FirstOrDefault(l => l.LayerName == this.SelectedLevel);
            if (wall == null || layer == null)
            {
                return;
            }
            double bottom = this.CommonProvider.FeetUtils.ToMm(layer.Level), top = this.CommonProvider.FeetUtils.ToMm(layer.Level + layer.Height);
            layoutInfo.IsAllFloorWall = this.CommonProvider.GetWallButtomHeight(layoutInfo.ModelInstance) <= bottom + 1
                && this.CommonProvider.GetWallTopHeight(layoutInfo.ModelInstance) >= top - 1;
        }

        /// <summary>The entry stands for a wall component that has its element.</summary>
        private bool CheckTargetModelIsValid(Document doc, GouZaoZhuLayoutInfo layoutInfo)
        {
            return layoutInfo.ModelInstance != null && layoutInfo.ModelInstance.ComponentType == ComponentType.Qiang && layoutInfo.ModelInstance.Instance != null;
        }

        /// <summary>The storey changed after a layout: it is laid out again on that storey.</summary>
        private void DoDynamicUpdate()
        {
            this._IsDynamicUpdate = true;
            this.GetAutoLayoutInfos(this._Doc, null);
        }
    }

    /// <summary>The ends of a wall a step looks at.</summary>
    public static class GouZaoZhuConst
    {
        public const string WALL_PROPERTY_BASE = "Base";
        public const string WALL_PROPERTY_TOP = "Top";
    }

    /// <summary>The steps of a layout, as its progress reports them.</summary>
    public enum CurrentStep
    {
        QrgzzLayouting = 1
    }

    /// <summary>A step of a wall's column layout: its inputs, its rule, its result.</summary>
    public abstract class RuleGouZaoZhuBase
    {
        protected RuleGouZaoZhuBase(IBaseCommonProvider provider, Document doc, GouZaoZhuLayoutInfo layoutInfo)
        {
            Provider = provider;
            Document = doc;
            LayoutInfo = layoutInfo;
        }

        protected IBaseCommonProvider Provider { get; private set; }
        protected Document Document { get; private set; }
        protected GouZaoZhuLayoutInfo LayoutInfo { get; private set; }

        /// <summary>The storey's height (mm).</summary>
        public double LayerHeight { get; set; }

        public GouZaoZhuSizeData LayoutRuleData { get; set; }

        public bool Result { get; protected set; }

        public abstract void DoExcute();
    }

    /// <summary>Finds the rule whose wall-thickness range holds the wall's thickness (the wall's end is recorded).</summary>
    public class RuleGouZaoZhuGetStandardData : RuleGouZaoZhuBase
    {
        public RuleGouZaoZhuGetStandardData(IBaseCommonProvider provider, Document doc, GouZaoZhuLayoutInfo layoutInfo) : base(provider, doc, layoutInfo)
        {
        }

        public string WallEnd { get; set; }

        public override void DoExcute()
        {
            double thickness = Math.Round(Provider.GetWallWidth(LayoutInfo.ModelInstance), 3);
            LayoutRuleData = (LayoutInfo.SizeDatas ?? new List<GouZaoZhuSizeData>())
                .FirstOrDefault(r => r.WallThickMore <= thickness && thickness <= r.WallThickLess);
            Result = LayoutRuleData != null;
        }
    }

    /// <summary>The rule found is one to be laid out.</summary>
    public class RuleGouZaoZhuParameterMatch : RuleGouZaoZhuBase
    {
        public RuleGouZaoZhuParameterMatch(IBaseCommonProvider provider, Document doc) : base(provider, doc, null)
        {
        }

        public override void DoExcute()
        {
            Result = LayoutRuleData != null && LayoutRuleData.IsLayout;
        }
    }

    /// <summary>The wall's columns by the rule: its ends and junctions, none in an opening.</summary>
    public class RuleGouZaoZhuCount : RuleGouZaoZhuBase
    {
        public RuleGouZaoZhuCount(IBaseCommonProvider provider, Document doc, GouZaoZhuLayoutInfo layoutInfo) : base(provider, doc, layoutInfo)
        {
        }

        public IList<GouZaoZhuLayoutInfo> LayoutInfos { get; private set; }

        public override void DoExcute()
        {
            var dialog = new GouZaoZhuLayoutDialog(Provider.RevitModelMgr, Provider.ModelComponentManager) { FeetUtils = Provider.FeetUtils };
            LayoutInfos = dialog.Layout(new[] { LayoutRuleData }).Where(i => i.ParentWall == LayoutInfo.ModelInstance).ToList();
            Result = LayoutInfos.Count > 0;
        }
    }

    /// <summary>Lays the counted columns on the wall (on the side the window chose).</summary>
    public class RuleGouZaoZhuLayout : RuleGouZaoZhuBase
    {
        public RuleGouZaoZhuLayout(IBaseCommonProvider provider, Document doc, GouZaoZhuLayoutInfo layoutInfo) : base(provider, doc, layoutInfo)
        {
        }

        public IList<GouZaoZhuLayoutInfo> LayoutInfos { get; set; }

        public WallSide WallSide { get; set; }

        public override void DoExcute()
        {
            LayoutInfo.Columns = LayoutInfos.ToList();
            Result = true;
        }
    }

    /// <summary>The columns of a wall standing the whole storey are as high as the storey; at a junction they reach at least that high.</summary>
    public class RuleGouZaoZhuUpdateValue : RuleGouZaoZhuBase
    {
        public RuleGouZaoZhuUpdateValue(IBaseCommonProvider provider, Document doc, GouZaoZhuLayoutInfo layoutInfo) : base(provider, doc, layoutInfo)
        {
        }

        public bool AddHeight { get; set; }

        public override void DoExcute()
        {
            foreach (GouZaoZhuLayoutInfo column in LayoutInfo.Columns ?? new List<GouZaoZhuLayoutInfo>())
            {
                if (LayerHeight > 0 && LayoutInfo.IsAllFloorWall)
                {
                    column.Height = LayerHeight;
                }
                else if (AddHeight)
                {
                    column.Height = Math.Max(column.Height, LayerHeight);
                }
            }
            Result = true;
        }
    }

    /// <summary>The storey data the window last read, and whether the project's storeys changed since.</summary>
    public static class Global
    {
        public static bool LayerDataChanged { get; set; }

        public static string WorkSpaceLastProjectID { get; set; }

        public static string LastProjectID { get; set; }

        /// <summary>The storeys are read again for the document: it becomes the project last worked on.</summary>
        public static void UpdateLayerData(Document doc)
        {
            LastProjectID = doc.PathName;
        }
    }

    /// <summary>A message for the user that ends what the window was doing.</summary>
    public class MessageBoxException : Exception
    {
        public MessageBoxException(string message) : base(message)
        {
        }
    }

    /// <summary>Frees what the layout no longer holds.</summary>
    public static class MemoryManager
    {
        public static void MiniMemory()
        {
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }

    /// <summary>The host window (the owner of the window's dialogs).</summary>
    public static class UiDocServices
    {
        public static IntPtr GetIntPtr()
        {
            return System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
        }
    }

    public static class GouZaoZhuLayoutExtensions
    {
        private static readonly Dictionary<int, WallSide> wallSides = new Dictionary<int, WallSide>();

        /// <summary>The side of the walls the view's layouts work on.</summary>
        public static void SetOperationGlobalWallSide(this Autodesk.Revit.DB.View view, WallSide wallSide)
        {
            wallSides[view.Id.IntegerValue] = wallSide;
        }

        public static T GetElementById<T>(this Document doc, BriraLin.RvtWrapper.Core.DB.IElementId id) where T : Element
        {
            return id == null ? null : doc.GetElement(new ElementId(id.IntegerValue)) as T;
        }

        public static Element GetElement(this Document doc, BriraLin.RvtWrapper.Core.DB.IElementId id)
        {
            return id == null ? null : doc.GetElement(new ElementId(id.IntegerValue));
        }

        /// <summary>The storey height (mm) of a level: up to the next level above; null for the top level or no level.</summary>
        public static double? GetLayerHeight(this Element element)
        {
            var level = element as Level;
            if (level == null)
            {
                return null;
            }
            Level next = new FilteredElementCollector(level.Document).OfClass(typeof(Level)).Cast<Level>()
                .Where(l => l.Elevation > level.Elevation + 1e-9).OrderBy(l => l.Elevation).FirstOrDefault();
            return next == null ? (double?)null : (next.Elevation - level.Elevation) * 304.8;
        }

        /// <summary>The width (b) of the symbol, in feet.</summary>
        public static double GetWidth(this FamilySymbol symbol)
        {
            Parameter b = symbol.LookupParameter("b");
            return b == null ? 0.0 : b.AsDouble();
        }

        public static double FeetToMillimeter(this double feet)
        {
            return Math.Round(feet * 304.8, 3);
        }
    }
}
