/*
 * Wraps Revit insulation and lining elements on top of the MEPCurve wrapper. The instance members
 * read from and write to the stored Revit element. The static helpers convert wrapper arguments to
 * Revit types, call the matching Revit static method and wrap the results.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.InsulationLiningBase), typeof(IInsulationLiningBase), typeof(InsulationLiningBase))]
    public class InsulationLiningBase : MEPCurve, IInsulationLiningBase
    {
        /// <summary>
        /// This is a direct cast, so a ctx of another type throws InvalidCastException here instead
        /// of yielding null.
        /// </summary>
        internal Autodesk.Revit.DB.InsulationLiningBase RvtInsulationLining => (Autodesk.Revit.DB.InsulationLiningBase) base.ctx;
        public IElementId HostElementId => RvtInsulationLining.HostElementId.Wrap();
        public double Thickness
        {
            get { return RvtInsulationLining.Thickness; }
            // The value is written straight to the Revit element, so the usual Revit transaction
            // rules apply.
            set { RvtInsulationLining.Thickness = value; }
        }

        /// <summary>
        /// Each returned Revit id is wrapped in a new ElementId, and the results are copied into a
        /// fresh list.
        /// </summary>
        public static ICollection<IElementId> GetInsulationIds(IDocument document, IElementId elemId) =>
            Autodesk.Revit.DB.InsulationLiningBase.GetInsulationIds(document.ToRvtDb_Document(), elemId.ToRvtDb_ElementId()).Select(id => (IElementId)new ElementId(id)).ToList();

        public static ICollection<IElementId> GetLiningIds(IDocument document, IElementId elemId) =>
            Autodesk.Revit.DB.InsulationLiningBase.GetLiningIds(document.ToRvtDb_Document(), elemId.ToRvtDb_ElementId()).Select(id => (IElementId)new ElementId(id)).ToList();

        /// <summary>
        /// Callers can test a value here before assigning Thickness.
        /// </summary>
        public static bool IsValidThickness(double thickness) => Autodesk.Revit.DB.InsulationLiningBase.IsValidThickness(thickness);
    }
}
