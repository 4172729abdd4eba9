using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// Wraps the Revit View object that represents any non-schedule view in the Revit environment
    /// </summary>
    [Mappings.WrapperMapping(typeof(global::Autodesk.Revit.DB.View), typeof(IView), typeof(View))]
    public class View : Element, IView
    {
        public View(Autodesk.Revit.DB.View view)
            : base(view)
        {
        }

        protected View()
        {
        }

        #region Properties

        /// <summary>
        /// A reference to the parent Revit view object being wrapped
        /// </summary>
        public global::Autodesk.Revit.DB.View RvtView => (global::Autodesk.Revit.DB.View) RvtElement;


        /// <summary>
        /// String name for this View.
        /// </summary>
        public string ViewName
        {
            get { return RvtView.Name; }
            set { RvtView.Name = value; }
        }

        /// <summary>
        /// Gets the level associated with this view.
        /// </summary>
        public ILevel GenLevel => (ILevel) Mappings.Wrap(RvtView.GenLevel);

        /// <summary>
        /// Read-only value that indicates whether or not this instance 
        /// is a view template.
        /// </summary>
        public bool IsTemplate => RvtView.IsTemplate;

        /// <summary>
        /// The view type of this view instance (plan, elevation, section, etc.)
        /// </summary>
        public ViewType ViewType => (ViewType) RvtView.ViewType;

        /// <summary>
        /// Gets or sets the current level of detail with which the view is rendered.
        /// </summary>
        public ViewDetailLevel DetailLevel
        {
            get { return (ViewDetailLevel) RvtView.DetailLevel; }
            set { RvtView.DetailLevel = (global::Autodesk.Revit.DB.ViewDetailLevel) value; }
        }

        /// <summary>
        /// Gets or sets the display style of the ViewDisplayStyle enumeration type 
        /// used to render the view.
        /// </summary>
        public DisplayStyle DisplayStyle
        {
            get { return (DisplayStyle) RvtView.DisplayStyle; }
            set { RvtView.DisplayStyle = (global::Autodesk.Revit.DB.DisplayStyle) value; }
        }

        /// <summary>
        /// True if edges should be shown, false if edges should not be shown.
        /// </summary>
        public bool ShowEdges
        {
            // Any display style other than ShadingWithEdges, including wireframe or hidden line,
            // reads as false here.
            get { return RvtView.DisplayStyle == global::Autodesk.Revit.DB.DisplayStyle.ShadingWithEdges; }
            // Setting false always switches the view to plain Shading, even if it was in a style
            // without shading; setting true likewise replaces any style with ShadingWithEdges.
            set { RvtView.DisplayStyle = value ? global::Autodesk.Revit.DB.DisplayStyle.ShadingWithEdges : global::Autodesk.Revit.DB.DisplayStyle.Shading; }
        }

        /// <summary>
        /// The SketchPlane of this view.
        /// </summary>
        public ISketchPlane SketchPlane
        {
            get { return (ISketchPlane) Mappings.Wrap(RvtView.SketchPlane); }
            // Only this library's SketchPlane wrapper is accepted; any other ISketchPlane
            // implementation throws InvalidCastException.
            set { RvtView.SketchPlane = ((SketchPlane) value).RvtSketchPlane; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Makes the specified elements hidden in this view.
        /// </summary>
        public void HideElements(ICollection<IElementId> elementIds)
        {
            // Each id's ReferenceValue must hold a Revit ElementId, otherwise the cast throws;
            // ToList is needed because the Revit method takes an ICollection, not a lazy sequence.
            RvtView.HideElements(elementIds.Select(x => x.ToRvtDb_ElementId()).ToList());
        }

        /// <summary>
        /// Re-expose hidden elements in this view.
        /// </summary>
        public void UnhideElements(ICollection<IElementId> elementIds)
        {
            RvtView.UnhideElements(elementIds.Select(x => x.ToRvtDb_ElementId()).ToList());
        }

        /// <summary>
        /// Gets the overrides for the graphical settings of a category in the current view.
        /// </summary>
        /// <param name="categoryId">The Category id.</param>
        public IOverrideGraphicSettings GetCategoryOverrides(IElementId categoryId)
        {
            // Each call returns a new wrapper around the settings Revit returns; editing it does
            // not change the view until it is passed to SetCategoryOverrides.
            return new OverrideGraphicSettings(RvtView.GetCategoryOverrides(categoryId.ToRvtDb_ElementId()));
        }

        /// <summary>
        /// Gets the graphical overrides for an element in the current view.
        /// </summary>
        /// <param name="elementId">The element id.</param>
        public IOverrideGraphicSettings GetElementOverrides(IElementId elementId)
        {
            return new OverrideGraphicSettings(RvtView.GetElementOverrides(elementId.ToRvtDb_ElementId()));
        }

        /// <summary>
        /// Specifies the overrides for the graphical settings of a category in the current view.
        /// </summary>
        /// <param name="categoryId">The Category id.</param>
        /// <param name="settings">The graphics overrides applied to the category in the current view.</param>
        public void SetCategoryOverrides(IElementId categoryId, IOverrideGraphicSettings settings)
        {
            // The settings must be this library's OverrideGraphicSettings class so that its Revit
            // object can be unwrapped; other implementations throw InvalidCastException.
            RvtView.SetCategoryOverrides(categoryId.ToRvtDb_ElementId(), ((OverrideGraphicSettings)settings).RvtOverrideGraphicSettings);
        }

        /// <summary>
        /// Specifies the graphical settings of an element in the current view.
        /// </summary>
        /// <param name="elementId">The element id.</param>
        /// <param name="settings">The graphics overrides applied to the element in the current view.</param>
        public void SetElementOverrides(IElementId elementId, IOverrideGraphicSettings settings)
        {
            RvtView.SetElementOverrides(elementId.ToRvtDb_ElementId(), ((OverrideGraphicSettings) settings).RvtOverrideGraphicSettings);
        }

        /// <summary>
        /// Specifies the graphical settings of a filter in the current view.
        /// </summary>
        /// <param name="filterId">The filter id.</param>
        /// <param name="settings">The graphics overrides applied to the elements matching the filter in the current view.</param>
        public void SetFilterOverrides(IElementId filterId, IOverrideGraphicSettings settings)
        {
            RvtView.SetFilterOverrides(filterId.ToRvtDb_ElementId(), ((OverrideGraphicSettings)settings).RvtOverrideGraphicSettings);
        }

        /// <summary>
        /// Specifies whether a parameter filter is visible in a particular view, if the
        /// visibility setting of the filter has not been overridden.
        /// </summary>
        /// <param name="filterId">The Filter's id.</param>
        /// <param name="visible">
        /// True if the elements in the view that match the filter criteria 
        /// should be visible, False if not
        /// </param>
        public void SetFilterVisibility(IElementId filterId, bool visible)
        {
            RvtView.SetFilterVisibility(filterId.ToRvtDb_ElementId(), visible);
        }

        /// <summary>
        /// Gets the Filter ids applied to this view (both enabled and disabled).
        /// The filters used a View's template are also included.
        /// </summary>
        /// <returns>The view's filters, or empty list if the view doesn't support filters.</returns>
        public ICollection<IElementId> GetFilters()
        {
            // New ElementId wrappers are built from the integer value rather than wrapping the
            // Revit ids, so the results compare by value, not by reference, with other wrappers.
            // When Revit returns an empty list, the result is an empty list.
            return RvtView.GetFilters().Select(x => (IElementId) new ElementId(x.IntegerValue)).ToList();
        }

        /// <summary>
        /// Gets a value that indicates whether the elements in the specified view that match the filter criteria are visible.
        /// The explicit visibility value is returned even if the filter is not enabled in the view.
        /// An exception is thrown if the filter is not applied to the view.
        /// </summary>
        /// <param name="filterId">The filter id.</param>
        /// <returns>True if the elements in the view that match the filter criteria are visible, False if not.</returns>
        public bool GetFilterVisibility(IElementId filterId)
        {
            return RvtView.GetFilterVisibility(filterId.ToRvtDb_ElementId());
        }

        /// <summary>
        /// Disables an element's temporary view mode
        /// </summary>
        /// <param name="ItemToDisable">The temporary mode to disable</param>
        public void DisableTemporaryViewMode(TemporaryViewMode ItemToDisable)
        {
            RvtView.DisableTemporaryViewMode((global::Autodesk.Revit.DB.TemporaryViewMode)ItemToDisable);
        }

        /// <summary>
        /// Activate the temporary view property of a set of elements in this view
        /// </summary>
        /// <param name="elementIds">Ids of the elements to temporary isolate.</param>
        public void IsolateElementsTemporary(ICollection<IElementId> elementIds)
        {
            // Every id is converted before the Revit call, so a single id whose ReferenceValue is
            // not a Revit ElementId fails the whole call before anything is isolated.
            RvtView.IsolateElementsTemporary(elementIds.Select(x => x.ToRvtDb_ElementId()).ToList());
        }

        #endregion
    }
}
