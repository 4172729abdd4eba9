/*
 * Adapts Revit's static ElementTransformUtils to the wrapper interfaces so callers can copy, move
 * and rotate elements without handling Revit types. Each method unwraps the wrapper document, ids,
 * line, transform or options into Revit objects and forwards them to the matching Revit call. For
 * copies, each returned Revit id is wrapped in a new ElementId. The class holds no state and is
 * exported through MEF as a shared IElementTransformUtils, so importers in one container get the
 * same instance.
 */
using RvtDB = Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.DB;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RvtWrapper.Utilities
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IElementTransformUtils))]
    public class ElementTransformUtils : IElementTransformUtils
    {
        /// <summary>
        /// The offset v is rebuilt component by component as a Revit XYZ, and ToList gathers the
        /// wrapped ids of the new copies into a fresh list.
        /// </summary>
        public ICollection<IElementId> CopyElement(IDocument doc, IElementId elemId, XYZ v)
        {
            return RvtDB.ElementTransformUtils.CopyElement(doc.ToRvtDb_Document(),
                elemId.ToRvtDb_ElementId(),
                new RvtDB.XYZ(v.X, v.Y, v.Z)).Select(id => new ElementId() { basis = id } as IElementId).ToList();
        }

        public ICollection<IElementId> CopyElements(IDocument doc, ICollection<IElementId> elemIds, XYZ v)
        {
            return RvtDB.ElementTransformUtils.CopyElements(doc.ToRvtDb_Document(),
                elemIds.Select(id => id.ToRvtDb_ElementId()).ToList(),
                new RvtDB.XYZ(v.X, v.Y, v.Z)).Select(id => new ElementId() { basis = id } as IElementId).ToList();
        }

        /// <summary>
        /// Copies from doc into doc_2. The transform and options are unwrapped through
        /// Convert.getRevitObject and cast, so an underlying object of another Revit type throws
        /// InvalidCastException.
        /// </summary>
        public ICollection<IElementId> CopyElements(IDocument doc, ICollection<IElementId> elemIds, IDocument doc_2, ITransform transform, ICopyPasteOptions copy_paste_options)
        {
            return RvtDB.ElementTransformUtils.CopyElements(doc.ToRvtDb_Document(),
                elemIds.Select(id => id.ToRvtDb_ElementId()).ToList(),
                doc_2.ToRvtDb_Document(),
                (RvtDB.Transform)Convert.getRevitObject(transform),
                (RvtDB.CopyPasteOptions)Convert.getRevitObject(copy_paste_options)).Select(id => new ElementId() { basis = id } as IElementId).ToList();
        }

        /// <summary>
        /// Returns nothing; the moved elements are named by the same ids that were passed in.
        /// </summary>
        public void MoveElements(IDocument doc, ICollection<IElementId> elemIds, XYZ v)
        {
            RvtDB.ElementTransformUtils.MoveElements(doc.ToRvtDb_Document(),
            elemIds.Select(id => id.ToRvtDb_ElementId()).ToList(),
            new RvtDB.XYZ(v.X, v.Y, v.Z));
        }

        /// <summary>
        /// The line is the rotation axis, and f is handed to Revit unchanged as the angle.
        /// </summary>
        public void RotateElement(IDocument doc, IElementId elemId, ILine line, double f)
        {
            RvtDB.ElementTransformUtils.RotateElement(doc.ToRvtDb_Document(),
                elemId.ToRvtDb_ElementId(),
                (RvtDB.Line)Convert.getRevitObject(line),
                f);
        }

        public void RotateElements(IDocument doc, ICollection<IElementId> elemIds, ILine line, double f)
        {
            RvtDB.ElementTransformUtils.RotateElements(doc.ToRvtDb_Document(),
                elemIds.Select(id => id.ToRvtDb_ElementId()).ToList(),
                (RvtDB.Line)Convert.getRevitObject(line),
                f);
        }

        public ElementTransformUtils()
        {
        }
    }
}
