/*
 * Wraps a host duct and adds static factories and validators. These turn wrapper documents, ids
 * and points into host values and then call the host's static Duct members. Created ducts are
 * returned through Utils.Wrap as IDuct. The validators take the same document and ids as the
 * factories, so those ids can be checked before calling Create or CreatePlaceholder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB.Mechanical
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Duct and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Mechanical.Duct), typeof(Core.DB.Mechanical.IDuct), typeof(Duct))]
    public class Duct : BriraLin.RvtWrapper.DB.MEPCurve, Core.DB.Mechanical.IDuct
    {
        public Duct(Autodesk.Revit.DB.Mechanical.Duct duct)
            : base(duct)
        {
        }

        /// <summary>
        /// Leaves no host object, so any member that reads RvtDuct gets null and throws
        /// NullReferenceException on access.
        /// </summary>
        protected Duct()
            : base((DB.MEPCurve)null)
        {
        }

        public Autodesk.Revit.DB.Mechanical.Duct RvtDuct => (Autodesk.Revit.DB.Mechanical.Duct)RvtElement;

        /// <summary>
        /// Ids go through ToRvtDb_ElementId and points through ToRevitXYZ, in the host's argument
        /// order: system type, duct type, level, start, end.
        /// </summary>
        public static Core.DB.Mechanical.IDuct Create(IDocument document, IElementId systemTypeId, IElementId ductTypeId, IElementId levelId, XYZ startPoint, XYZ endPoint) =>
            Utils.Wrap<Core.DB.Mechanical.IDuct>(Autodesk.Revit.DB.Mechanical.Duct.Create(document.ToRvtDb_Document(), systemTypeId.ToRvtDb_ElementId(), ductTypeId.ToRvtDb_ElementId(), levelId.ToRvtDb_ElementId(), startPoint.ToRevitXYZ(), endPoint.ToRevitXYZ()));

        /// <summary>
        /// Uses the same conversions as Create but calls the host's placeholder factory.
        /// IsPlaceholder on the result forwards the host flag.
        /// </summary>
        public static Core.DB.Mechanical.IDuct CreatePlaceholder(IDocument document, IElementId systemTypeId, IElementId ductTypeId, IElementId levelId, XYZ startPoint, XYZ endPoint) =>
            Utils.Wrap<Core.DB.Mechanical.IDuct>(Autodesk.Revit.DB.Mechanical.Duct.CreatePlaceholder(document.ToRvtDb_Document(), systemTypeId.ToRvtDb_ElementId(), ductTypeId.ToRvtDb_ElementId(), levelId.ToRvtDb_ElementId(), startPoint.ToRevitXYZ(), endPoint.ToRevitXYZ()));

        public static bool IsDuctTypeId(IDocument document, IElementId ductTypeId) => Autodesk.Revit.DB.Mechanical.Duct.IsDuctTypeId(document.ToRvtDb_Document(), ductTypeId.ToRvtDb_ElementId());

        public static bool IsHvacSystemTypeId(IDocument document, IElementId systemTypeId) => Autodesk.Revit.DB.Mechanical.Duct.IsHvacSystemTypeId(document.ToRvtDb_Document(), systemTypeId.ToRvtDb_ElementId());

        public static bool IsLevelId(IDocument document, IElementId levelId) => Autodesk.Revit.DB.Mechanical.Duct.IsLevelId(document.ToRvtDb_Document(), levelId.ToRvtDb_ElementId());

        public Core.DB.Mechanical.IDuctType DuctType
        {
            get { return Utils.Wrap<Core.DB.Mechanical.IDuctType>(RvtDuct.DuctType); }
            // Uses an as cast, so a value that is not a host DuctType is assigned as null.
            set { RvtDuct.DuctType = Convert.getRevitObject(value) as Autodesk.Revit.DB.Mechanical.DuctType; }
        }

        public bool IsPlaceholder => RvtDuct.IsPlaceholder;
    }
}
