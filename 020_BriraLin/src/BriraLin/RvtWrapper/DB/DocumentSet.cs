/*
 * Wraps a Revit document set as IDocumentSet and forwards each query and edit to the native set
 * held by APIObject, unwrapping IDocument arguments on the way in and re-wrapping documents on
 * enumeration.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RvtWrapper.DB {
    public class DocumentSet : APIObject, IDocumentSet {
        public DocumentSet(Autodesk.Revit.DB.DocumentSet documentSet)
            : base(documentSet)
        {
        }

        protected DocumentSet()
        {
        }

        public Autodesk.Revit.DB.DocumentSet RvtDocumentSet {
            get { return APIObj as Autodesk.Revit.DB.DocumentSet; }
        }
        public bool IsEmpty {
            get { return RvtDocumentSet.IsEmpty; }
        }
        public int Size {
            get { return RvtDocumentSet.Size; }
        }
        public void Clear() {
            RvtDocumentSet.Clear();
        }
        /// <summary>
        /// Arguments must be Document wrappers, because any other IDocument makes the cast null and
        /// the call throw.
        /// </summary>
        public bool Contains(IDocument document) {
            return RvtDocumentSet.Contains((document as Document).RvtDocument);
        }
        public int Erase(IDocument document) {
            return RvtDocumentSet.Erase((document as Document).RvtDocument);
        }
        public bool Insert(IDocument document) {
            return RvtDocumentSet.Insert((document as Document).RvtDocument);
        }
        /// <summary>
        /// Each enumeration builds fresh Document wrappers, so the wrappers for one Revit document
        /// differ between passes.
        /// </summary>
        public IEnumerator GetEnumerator() {
            return RvtDocumentSet.OfType<Autodesk.Revit.DB.Document>().Select(doc => new Document(doc)).GetEnumerator();
        }
    }
}
