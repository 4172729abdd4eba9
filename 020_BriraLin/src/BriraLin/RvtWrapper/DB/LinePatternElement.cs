/*
 * Wraps a Revit line pattern element and exposes the Revit static helpers for creating, finding
 * and reading line patterns. Document, element id and pattern arguments are cast to their wrapper
 * classes to reach the Revit objects. Results from Revit are wrapped again, and a null result
 * gives null.
 */
namespace BriraLin.RvtWrapper.DB
{
    [TypeMatcher(typeof(Autodesk.Revit.DB.LinePatternElement), typeof (BriraLin.RvtWrapper.Core.DB.ILinePatternElement),typeof(LinePatternElement))]
    internal class LinePatternElement : Element, BriraLin.RvtWrapper.Core.DB.ILinePatternElement
    {
        public LinePatternElement(Autodesk.Revit.DB.LinePatternElement linePatternElement) : base(linePatternElement)
        {
        }

        public static BriraLin.RvtWrapper.Core.DB.ILinePatternElement Create(BriraLin.RvtWrapper.Core.DB.IDocument document, BriraLin.RvtWrapper.Core.DB.ILinePattern linePattern)
        {
            // Both arguments must be the wrapper Document and LinePattern classes, or the casts
            // throw.
            return new LinePatternElement(Autodesk.Revit.DB.LinePatternElement.Create(((Document)document).RvtDocument,((LinePattern)linePattern).RvtLinePattern));
        }

        public static BriraLin.RvtWrapper.Core.DB.ILinePattern GetLinePattern(BriraLin.RvtWrapper.Core.DB.IDocument document, BriraLin.RvtWrapper.Core.DB.IElementId elementId)
        {
            // Reads the pattern by element id in the given document without fetching the element
            // first.
            Autodesk.Revit.DB.LinePattern linePattern = Autodesk.Revit.DB.LinePatternElement.GetLinePattern(((Document) document).RvtDocument,
                                        ((ElementId)elementId).RvtElementId);
            if (linePattern != null)
                return new LinePattern(linePattern);
            return null;
        }

        public static BriraLin.RvtWrapper.Core.DB.ILinePatternElement GetLinePatternElementByName(BriraLin.RvtWrapper.Core.DB.IDocument document, string name)
        {
            // Returns null when no line pattern element in the document has this name.
            Autodesk.Revit.DB.LinePatternElement pattern = Autodesk.Revit.DB.LinePatternElement.GetLinePatternElementByName(((Document) document).RvtDocument, name);
            if (pattern != null)
                return new LinePatternElement(pattern);
            return null;
        }

        public static BriraLin.RvtWrapper.Core.DB.IElementId GetSolidPatternId()
        {
            Autodesk.Revit.DB.ElementId castElementId = Autodesk.Revit.DB.LinePatternElement.GetSolidPatternId();
            // Wraps the Revit id for the solid pattern, passing null through unchanged.
            return castElementId == null ? null : new ElementId(castElementId);
        }

        public BriraLin.RvtWrapper.Core.DB.ILinePattern GetLinePattern()
        {
            Autodesk.Revit.DB.LinePattern pattern = RvtLinePatternElement.GetLinePattern();
            if (pattern != null)
                return new LinePattern(pattern);
            return null;
        }

        public void SetLinePattern(BriraLin.RvtWrapper.Core.DB.ILinePattern newLinePattern)
        {
            // The argument must be the wrapper LinePattern class, or this cast throws.
            var wrLinePatter = (LinePattern) (newLinePattern);
            RvtLinePatternElement.SetLinePattern(wrLinePatter.RvtLinePattern);
        }

        internal Autodesk.Revit.DB.LinePatternElement RvtLinePatternElement
        {
            get { return (Autodesk.Revit.DB.LinePatternElement)RvtElement; }
        }
    }
}
