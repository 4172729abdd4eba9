/*
 * Wraps a host set of view graphic overrides. It covers cut and projection line and fill colors,
 * pattern ids, pattern visibility, line weights, halftone, detail level and surface transparency.
 * Each setter converts its argument, calls the matching host setter on the held object and wraps
 * the host's return value with Utils.Wrap, so calls can be chained. Whether the returned wrapper
 * is this same instance depends on Utils.Wrap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host OverrideGraphicSettings and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.OverrideGraphicSettings), typeof(IOverrideGraphicSettings), typeof(OverrideGraphicSettings))]
    public class OverrideGraphicSettings : APIObject, IOverrideGraphicSettings
    {
        public OverrideGraphicSettings(DB.OverrideGraphicSettings overrideGraphicSettings)
            : base(overrideGraphicSettings)
        {
        }

        /// <summary>
        /// Passes a null host object, so every setter reads null and throws NullReferenceException
        /// on the host call.
        /// </summary>
        protected OverrideGraphicSettings()
            : base((DB.APIObject)null)
        {
        }

        public DB.OverrideGraphicSettings RvtOverrideGraphicSettings => (DB.OverrideGraphicSettings)RvtAPIObject;

        /// <summary>
        /// Colors go through Convert.getRevitObject with an as cast, so any object that is not a
        /// host Color is sent to the host as null. The other color setters below convert the same
        /// way.
        /// </summary>
        public IOverrideGraphicSettings SetCutFillColor(IColor color) => Utils.Wrap<IOverrideGraphicSettings>(RvtOverrideGraphicSettings.SetCutFillColor(Convert.getRevitObject(color) as DB.Color));

        /// <summary>
        /// Pattern ids are converted to DB.ElementId in the same way as colors, and every
        /// pattern-id setter here does the same.
        /// </summary>
        public IOverrideGraphicSettings SetCutFillPatternId(IElementId id) => Utils.Wrap<IOverrideGraphicSettings>(RvtOverrideGraphicSettings.SetCutFillPatternId(Convert.getRevitObject(id) as DB.ElementId));

        public IOverrideGraphicSettings SetCutFillPatternVisible(bool visible) => Utils.Wrap<IOverrideGraphicSettings>(RvtOverrideGraphicSettings.SetCutFillPatternVisible(visible));

        public IOverrideGraphicSettings SetCutLineColor(IColor color) => Utils.Wrap<IOverrideGraphicSettings>(RvtOverrideGraphicSettings.SetCutLineColor(Convert.getRevitObject(color) as DB.Color));

        public IOverrideGraphicSettings SetCutLinePatternId(IElementId id) => Utils.Wrap<IOverrideGraphicSettings>(RvtOverrideGraphicSettings.SetCutLinePatternId(Convert.getRevitObject(id) as DB.ElementId));

        /// <summary>
        /// The weight is passed unchanged, with no range check in the wrapper; any limits are the
        /// host's.
        /// </summary>
        public IOverrideGraphicSettings SetCutLineWeight(int weight) => Utils.Wrap<IOverrideGraphicSettings>(RvtOverrideGraphicSettings.SetCutLineWeight(weight));

        /// <summary>
        /// Numeric enum cast: the wrapper detail level reaches the host as the host member with the
        /// same underlying number.
        /// </summary>
        public IOverrideGraphicSettings SetDetailLevel(ViewDetailLevel detail) => Utils.Wrap<IOverrideGraphicSettings>(RvtOverrideGraphicSettings.SetDetailLevel((DB.ViewDetailLevel)detail));

        public IOverrideGraphicSettings SetHalftone(bool halftone) => Utils.Wrap<IOverrideGraphicSettings>(RvtOverrideGraphicSettings.SetHalftone(halftone));

        public IOverrideGraphicSettings SetProjectionFillColor(IColor color) => Utils.Wrap<IOverrideGraphicSettings>(RvtOverrideGraphicSettings.SetProjectionFillColor(Convert.getRevitObject(color) as DB.Color));

        public IOverrideGraphicSettings SetProjectionFillPatternId(IElementId id) => Utils.Wrap<IOverrideGraphicSettings>(RvtOverrideGraphicSettings.SetProjectionFillPatternId(Convert.getRevitObject(id) as DB.ElementId));

        public IOverrideGraphicSettings SetProjectionFillPatternVisible(bool visible) => Utils.Wrap<IOverrideGraphicSettings>(RvtOverrideGraphicSettings.SetProjectionFillPatternVisible(visible));

        public IOverrideGraphicSettings SetProjectionLineColor(IColor color) => Utils.Wrap<IOverrideGraphicSettings>(RvtOverrideGraphicSettings.SetProjectionLineColor(Convert.getRevitObject(color) as DB.Color));

        public IOverrideGraphicSettings SetProjectionLinePatternId(IElementId id) => Utils.Wrap<IOverrideGraphicSettings>(RvtOverrideGraphicSettings.SetProjectionLinePatternId(Convert.getRevitObject(id) as DB.ElementId));

        public IOverrideGraphicSettings SetProjectionLineWeight(int weight) => Utils.Wrap<IOverrideGraphicSettings>(RvtOverrideGraphicSettings.SetProjectionLineWeight(weight));

        /// <summary>
        /// Transparency is passed unchanged; the wrapper adds no clamping or validation.
        /// </summary>
        public IOverrideGraphicSettings SetSurfaceTransparency(int transparency) => Utils.Wrap<IOverrideGraphicSettings>(RvtOverrideGraphicSettings.SetSurfaceTransparency(transparency));
    }
}
