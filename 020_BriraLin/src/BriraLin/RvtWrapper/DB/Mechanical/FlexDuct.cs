/*
 * Wraps a Revit flexible duct behind IFlexDuct. Each property reads the underlying Revit element
 * on every call and converts Revit points and types into the wrapper's XYZ and IFlexDuctType
 * values. The static members convert wrapper documents, element ids and points into Revit values
 * and call the matching static Revit FlexDuct method. The Create methods hand the new duct to
 * Utils.Wrap.
 */
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Mechanical;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Serialisation;

// ReSharper disable once CheckNamespace
namespace BriraLin.RvtWrapper.DB.Mechanical
{
    /// <summary>
    /// The attribute pairs the Revit FlexDuct type with IFlexDuct and with this class.
    /// </summary>
    [Mappings.WrapperMapping( typeof( Autodesk.Revit.DB.Mechanical.FlexDuct ), typeof( IFlexDuct ), typeof( FlexDuct ) )]
    public class FlexDuct : MEPCurve, IFlexDuct
    {
        public XYZ EndTangent
        {
            get { return RvtFlexDuct.EndTangent.ToBriraLinXYZ(); }
            set { }
        }

        public IFlexDuctType FlexDuctType
        {
            get
            {
                return RvtFlexDuct.FlexDuctType.ToBimRvtFlexDuctType();
            }
            set { }
        }

        public IList<XYZ> Points
        {
            // Builds a new list on each read by converting every Revit point, so changes to the
            // returned list do not reach the element.
            get { return RvtFlexDuct.Points.Select( p => p.ToBriraLinXYZ() ).ToList(); }
            set { }
        }

        public XYZ StartTangent
        {
            get { return RvtFlexDuct.StartTangent.ToBriraLinXYZ(); }
            set { }
        }

        public Autodesk.Revit.DB.Mechanical.FlexDuct RvtFlexDuct
        {
            // Yields null when the wrapped element is not a Revit FlexDuct, and the other
            // properties then throw NullReferenceException on access.
            get { return RvtElement as Autodesk.Revit.DB.Mechanical.FlexDuct; }
        }

        public static IFlexDuct Create(IDocument document, IElementId systemTypeId, IElementId ductTypeId, IElementId levelId, IList<XYZ> points) =>
            Utils.Wrap<IFlexDuct>(Autodesk.Revit.DB.Mechanical.FlexDuct.Create(document.ToRvtDb_Document(), systemTypeId.ToRvtDb_ElementId(), ductTypeId.ToRvtDb_ElementId(), levelId.ToRvtDb_ElementId(), points.Select(p => p.ToRevitXYZ()).ToList()));

        /// <summary>
        /// Works like the overload above but also converts the start and end tangents and passes
        /// them to Revit.
        /// </summary>
        public static IFlexDuct Create(IDocument document, IElementId systemTypeId, IElementId ductTypeId, IElementId levelId, XYZ startTangent, XYZ endTangent, IList<XYZ> points) =>
            Utils.Wrap<IFlexDuct>(Autodesk.Revit.DB.Mechanical.FlexDuct.Create(document.ToRvtDb_Document(), systemTypeId.ToRvtDb_ElementId(), ductTypeId.ToRvtDb_ElementId(), levelId.ToRvtDb_ElementId(), startTangent.ToRevitXYZ(), endTangent.ToRevitXYZ(), points.Select(p => p.ToRevitXYZ()).ToList()));

        public static bool IsFlexDuctTypeId(IDocument document, IElementId ductTypeId) => Autodesk.Revit.DB.Mechanical.FlexDuct.IsFlexDuctTypeId(document.ToRvtDb_Document(), ductTypeId.ToRvtDb_ElementId());

        public static bool IsHvacSystemTypeId(IDocument document, IElementId systemTypeId) => Autodesk.Revit.DB.Mechanical.FlexDuct.IsHvacSystemTypeId(document.ToRvtDb_Document(), systemTypeId.ToRvtDb_ElementId());

        public static bool IsLevelId(IDocument document, IElementId levelId) => Autodesk.Revit.DB.Mechanical.FlexDuct.IsLevelId(document.ToRvtDb_Document(), levelId.ToRvtDb_ElementId());
    }
}
