// A stand-in for the Revit API: views, what they hide and override, and their settings. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum ViewType { Undefined = 0, FloorPlan = 1, CeilingPlan = 2, Elevation = 3, ThreeD = 4, Schedule = 5, DrawingSheet = 6, ProjectBrowser = 7, Report = 8, DraftingView = 10, Legend = 11, EngineeringPlan = 115, AreaPlan = 116, Section = 117, Detail = 118, CostReport = 119, LoadsReport = 120, PresureLossReport = 121, ColumnSchedule = 122, PanelSchedule = 123, Walkthrough = 124, Rendering = 125, SystemBrowser = 12, GraphicalColumnSchedule = 127, Internal = 214 }
    public enum ViewDetailLevel { Undefined = 0, Coarse = 1, Medium = 2, Fine = 3 }
    public enum DisplayStyle { Undefined = 0, Wireframe = 1, HLR = 2, Shading = 3, ShadingWithEdges = 4, Rendering = 5, Realistic = 6, FlatColors = 7, RealisticWithEdges = 8 }
    public enum TemporaryViewMode { RevealHiddenElements = 1, TemporaryHideIsolate = 2, WorksharingDisplay = 3, TemporaryViewProperties = 4, Raytrace = 5, ExplodedView = 6 }
    public enum ViewFamily { Invalid = 101, ThreeDimensional = 102, Walkthrough = 103, ImageView = 104, Schedule = 105, CostReport = 106, Sheet = 107, Drafting = 108, FloorPlan = 109, AreaPlan = 110, CeilingPlan = 111, Section = 112, Detail = 113, Elevation = 114, LoadsReport = 115, PressureLossReport = 116, Legend = 117, PanelSchedule = 118, GraphicalColumnSchedule = 119, StructuralPlan = 120 }
    public enum PlanViewPlane { CutPlane = 0, TopClipPlane = 1, BottomClipPlane = 2, ViewDepthPlane = 3, UnderlayBottom = 4 }

    /// <summary>A view: what it hides (elements, categories, filters) and the graphics overrides set in it.</summary>
    public class View : Element
    {
        internal readonly HashSet<ElementId> hidden = new HashSet<ElementId>();
        internal IList<XYZ> zoomCorners;
        internal readonly HashSet<ElementId> hiddenCategories = new HashSet<ElementId>();
        internal readonly Dictionary<ElementId, OverrideGraphicSettings> elementOverrides = new Dictionary<ElementId, OverrideGraphicSettings>();
        internal readonly Dictionary<ElementId, OverrideGraphicSettings> categoryOverrides = new Dictionary<ElementId, OverrideGraphicSettings>();
        internal readonly Dictionary<ElementId, OverrideGraphicSettings> filterOverrides = new Dictionary<ElementId, OverrideGraphicSettings>();
        internal readonly Dictionary<ElementId, bool> filters = new Dictionary<ElementId, bool>();
        internal HashSet<ElementId> isolated;
        internal readonly HashSet<ElementId> temporarilyHiddenCategories = new HashSet<ElementId>();
        internal View(Document d, ViewType type) : base(d, BuiltInCategory.OST_Views) { ViewType = type; }
        public ViewType ViewType { get; }
        public bool IsTemplate { get; internal set; }
        public ElementId ViewTemplateId { get; set; } = ElementId.InvalidElementId;
        public int Scale { get; set; } = 100;
        public ViewDetailLevel DetailLevel { get; set; } = ViewDetailLevel.Medium;
        public DisplayStyle DisplayStyle { get; set; } = DisplayStyle.HLR;
        public BoundingBoxXYZ CropBox { get; set; }
        public bool CropBoxActive { get; set; }
        public bool CropBoxVisible { get; set; }
        public SketchPlane SketchPlane { get; set; }
        public virtual Level GenLevel => null;
        public XYZ ViewDirection { get; internal set; } = XYZ.BasisZ;
        public XYZ UpDirection { get; internal set; } = XYZ.BasisY;
        public XYZ RightDirection { get; internal set; } = XYZ.BasisX;
        public XYZ Origin { get; internal set; } = XYZ.Zero;
        public string ViewName { get => Name; set => Name = value; }
        /// <summary>
        /// Elements hidden with HideElements play no part here, so they still count as shown,
        /// unlike Revit, where they are not visible in the view.
        /// </summary>
        internal virtual bool Shows(Element e) => (isolated == null || isolated.Contains(e.Id)) && (e.Category == null || !hiddenCategories.Contains(e.Category.Id) && !temporarilyHiddenCategories.Contains(e.Category.Id));
        public bool CanBeDeleted() => true;
        public void IsolateElementsTemporary(ICollection<ElementId> elementIds) { isolated = new HashSet<ElementId>(elementIds); }
        /// <summary>
        /// Only TemporaryHideIsolate is handled in this stub. Any other mode, RevealHiddenElements
        /// included, is ignored, and IsInRevealHiddenMode stays true, whereas Revit ends whichever
        /// mode is passed.
        /// </summary>
        public void DisableTemporaryViewMode(TemporaryViewMode mode) { if (mode == TemporaryViewMode.TemporaryHideIsolate) { isolated = null; temporarilyHiddenCategories.Clear(); } }
        /// <summary>Hides the categories in the view until the temporary hide/isolate mode ends.</summary>
        public void HideCategoriesTemporary(ICollection<ElementId> elementIds) { foreach (var id in elementIds) temporarilyHiddenCategories.Add(id); }
        public void HideElements(ICollection<ElementId> elementIds) { foreach (var id in elementIds) hidden.Add(id); }
        public void UnhideElements(ICollection<ElementId> elementIds) { foreach (var id in elementIds) hidden.Remove(id); }
        public bool GetCategoryHidden(ElementId categoryId) => hiddenCategories.Contains(categoryId);
        public bool GetCategoryHidden(BuiltInCategory category) => GetCategoryHidden(new ElementId(category));
        public void SetCategoryHidden(ElementId categoryId, bool hide) { if (hide) hiddenCategories.Add(categoryId); else hiddenCategories.Remove(categoryId); }
        public OverrideGraphicSettings GetElementOverrides(ElementId elementId) => elementOverrides.TryGetValue(elementId, out var o) ? o : new OverrideGraphicSettings();
        public void SetElementOverrides(ElementId elementId, OverrideGraphicSettings overrideGraphicSettings) => elementOverrides[elementId] = overrideGraphicSettings;
        public OverrideGraphicSettings GetCategoryOverrides(ElementId categoryId) => categoryOverrides.TryGetValue(categoryId, out var o) ? o : new OverrideGraphicSettings();
        public void SetCategoryOverrides(ElementId categoryId, OverrideGraphicSettings overrideGraphicSettings) => categoryOverrides[categoryId] = overrideGraphicSettings;
        public ICollection<ElementId> GetFilters() => filters.Keys.ToList();
        public void AddFilter(ElementId filterElementId) { if (!filters.ContainsKey(filterElementId)) filters[filterElementId] = true; }
        public bool GetFilterVisibility(ElementId filterElementId) => !filters.TryGetValue(filterElementId, out var v) || v;
        public void SetFilterVisibility(ElementId filterElementId, bool visibility) => filters[filterElementId] = visibility;
        public void SetFilterOverrides(ElementId filterElementId, OverrideGraphicSettings overrideGraphicSettings) { AddFilter(filterElementId); filterOverrides[filterElementId] = overrideGraphicSettings; }
        public string Title => (ViewType == ViewType.ThreeD ? "三维视图" : ViewType == ViewType.FloorPlan ? "楼层平面" : ViewType.ToString()) + ": " + Name;
        public bool IsInRevealHiddenMode { get; private set; }
        /// <summary>
        /// Only the flag is set in this stub: hidden elements are not revealed and Shows never
        /// reads it, while Revit displays hidden elements in this mode.
        /// </summary>
        public void EnableRevealHiddenMode() => IsInRevealHiddenMode = true;
        /// <summary>
        /// The body is empty: nothing is shown, unlike Revit, which displays the view's active work
        /// plane.
        /// </summary>
        public void ShowActiveWorkPlane() { }
    }

    public class View3D : View
    {
        internal View3D(Document d) : base(d, ViewType.ThreeD) { ViewDirection = new XYZ(-1, 1, -1).Normalize(); }
        public bool IsSectionBoxActive { get; set; }
        private BoundingBoxXYZ sectionBox;
        public void SetSectionBox(BoundingBoxXYZ boundingBox) { sectionBox = boundingBox; IsSectionBoxActive = boundingBox != null; }
        public BoundingBoxXYZ GetSectionBox() => sectionBox;
        private ViewOrientation3D orientation = new ViewOrientation3D(XYZ.Zero, new XYZ(1, -1, 2).Normalize(), new XYZ(-1, 1, -1).Normalize());
        public void SetOrientation(ViewOrientation3D newViewOrientation3D) { orientation = newViewOrientation3D; ViewDirection = newViewOrientation3D.ForwardDirection; UpDirection = newViewOrientation3D.UpDirection; }
        /// <summary>
        /// This is always false in this stub, whatever the view's state, while Revit reports
        /// whether the 3D view is locked.
        /// </summary>
        public bool IsLocked => false;
        /// <summary>
        /// The viewFamilyTypeId argument is ignored here and each view gets the same name, while
        /// Revit makes the view from the given type.
        /// </summary>
        public static View3D CreateIsometric(Document document, ElementId viewFamilyTypeId) { var v = new View3D(document); v.InitName("{三维}"); return v; }
        internal override bool Shows(Element e) => base.Shows(e) && (!IsSectionBoxActive || sectionBox == null || e.get_BoundingBox(null) is BoundingBoxXYZ b && new Outline(b.Min, b.Max).Intersects(new Outline(sectionBox.Min, sectionBox.Max), 0));
    }

    public class ViewOrientation3D : APIObject
    {
        public ViewOrientation3D(XYZ eyePosition, XYZ upDirection, XYZ forwardDirection) { EyePosition = eyePosition; UpDirection = upDirection; ForwardDirection = forwardDirection; }
        public XYZ EyePosition { get; set; }
        public XYZ UpDirection { get; set; }
        public XYZ ForwardDirection { get; set; }
    }

    /// <summary>A plan of a level: it shows the elements of that level.</summary>
    public class ViewPlan : View
    {
        private readonly ElementId level;
        private PlanViewRange range = new PlanViewRange();
        internal ViewPlan(Document d, ViewType type, ElementId levelId) : base(d, type) { level = levelId; }
        public override Level GenLevel => Document.GetElement(level) as Level;
        /// <summary>A plan view's level is the level it was made for.</summary>
        public override ElementId LevelId => level;
        internal ElementId areaSchemeId = ElementId.InvalidElementId;
        public AreaScheme AreaScheme => Document.GetElement(areaSchemeId) as AreaScheme;
        public PlanViewRange GetViewRange() => range;
        public void SetViewRange(PlanViewRange newViewRange) => range = newViewRange;
        /// <summary>
        /// The viewFamilyTypeId argument is ignored and the view is always a floor plan, while in
        /// Revit the family type decides the kind of plan.
        /// </summary>
        public static ViewPlan Create(Document document, ElementId viewFamilyTypeId, ElementId levelId) => new ViewPlan(document, ViewType.FloorPlan, levelId) { };
        public static ViewPlan CreateAreaPlan(Document document, ElementId areaSchemeId, ElementId levelId) => new ViewPlan(document, ViewType.AreaPlan, levelId) { areaSchemeId = areaSchemeId };
        internal override bool Shows(Element e) => base.Shows(e) && (level == ElementId.InvalidElementId || e.LevelId == ElementId.InvalidElementId || e.LevelId == level);
    }

    public class ViewSection : View { internal ViewSection(Document d) : base(d, ViewType.Section) { } }
    public class ViewSheet : View { internal ViewSheet(Document d) : base(d, ViewType.DrawingSheet) { } }

    public class ViewFamilyType : ElementType
    {
        internal ViewFamilyType(Document d, ViewFamily family) : base(d, BuiltInCategory.INVALID) { ViewFamily = family; }
        public ViewFamily ViewFamily { get; }
    }

    public class PlanViewRange : APIObject
    {
        private readonly Dictionary<PlanViewPlane, ElementId> levels = new Dictionary<PlanViewPlane, ElementId>();
        private readonly Dictionary<PlanViewPlane, double> offsets = new Dictionary<PlanViewPlane, double>();
        public ElementId GetLevelId(PlanViewPlane planViewPlane) => levels.TryGetValue(planViewPlane, out var id) ? id : ElementId.InvalidElementId;
        public void SetLevelId(PlanViewPlane planViewPlane, ElementId levelId) => levels[planViewPlane] = levelId;
        public double GetOffset(PlanViewPlane planViewPlane) => offsets.TryGetValue(planViewPlane, out var o) ? o : 0;
        public void SetOffset(PlanViewPlane planViewPlane, double offset) => offsets[planViewPlane] = offset;
    }

    /// <summary>The graphics overrides of an element, category or filter in a view (kept, not drawn).</summary>
    public class OverrideGraphicSettings : APIObject
    {
        public int Transparency { get; private set; }
        public ElementId CutFillPatternId { get; private set; } = ElementId.InvalidElementId;
        public ViewDetailLevel DetailLevel { get; private set; }
        /// <summary>
        /// There is no range check in this stub, while Revit accepts only 0 to 100 and throws for
        /// other values.
        /// </summary>
        public OverrideGraphicSettings SetSurfaceTransparency(int transparency) { Transparency = transparency; return this; }
        public OverrideGraphicSettings SetCutFillPatternId(ElementId id) { CutFillPatternId = id; return this; }
        public OverrideGraphicSettings SetDetailLevel(ViewDetailLevel level) { DetailLevel = level; return this; }
            public Color CutFillColor { get; private set; } = Color.InvalidColorValue;
        public bool IsCutFillPatternVisible { get; private set; } = true;
        public Color CutLineColor { get; private set; } = Color.InvalidColorValue;
        public ElementId CutLinePatternId { get; private set; } = ElementId.InvalidElementId;
        public int CutLineWeight { get; private set; } = -1;
        public bool Halftone { get; private set; }
        public Color ProjectionFillColor { get; private set; } = Color.InvalidColorValue;
        public ElementId ProjectionFillPatternId { get; private set; } = ElementId.InvalidElementId;
        public bool IsProjectionFillPatternVisible { get; private set; } = true;
        public Color ProjectionLineColor { get; private set; } = Color.InvalidColorValue;
        public ElementId ProjectionLinePatternId { get; private set; } = ElementId.InvalidElementId;
        public int ProjectionLineWeight { get; private set; } = -1;
        public OverrideGraphicSettings SetCutFillColor(Color color) { CutFillColor = color; return this; }
        public OverrideGraphicSettings SetCutFillPatternVisible(bool visible) { IsCutFillPatternVisible = visible; return this; }
        public OverrideGraphicSettings SetCutLineColor(Color color) { CutLineColor = color; return this; }
        public OverrideGraphicSettings SetCutLinePatternId(ElementId id) { CutLinePatternId = id; return this; }
        public OverrideGraphicSettings SetCutLineWeight(int weight) { CutLineWeight = weight; return this; }
        public OverrideGraphicSettings SetHalftone(bool halftone) { Halftone = halftone; return this; }
        public OverrideGraphicSettings SetProjectionFillColor(Color color) { ProjectionFillColor = color; return this; }
        public OverrideGraphicSettings SetProjectionFillPatternId(ElementId id) { ProjectionFillPatternId = id; return this; }
        public OverrideGraphicSettings SetProjectionFillPatternVisible(bool visible) { IsProjectionFillPatternVisible = visible; return this; }
        public OverrideGraphicSettings SetProjectionLineColor(Color color) { ProjectionLineColor = color; return this; }
        public OverrideGraphicSettings SetProjectionLinePatternId(ElementId id) { ProjectionLinePatternId = id; return this; }
        public OverrideGraphicSettings SetProjectionLineWeight(int weight) { ProjectionLineWeight = weight; return this; }
    }

    public class Color : APIObject
    {
        public Color(byte red, byte green, byte blue) { Red = red; Green = green; Blue = blue; valid = true; }
        private Color() { }
        private readonly bool valid;
        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }
        public override bool IsValidObject => valid;
        public static Color InvalidColorValue => new Color();
    }
}
