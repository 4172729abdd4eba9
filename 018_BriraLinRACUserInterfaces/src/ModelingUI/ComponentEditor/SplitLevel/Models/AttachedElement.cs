/*
 * A plain data holder that groups an element's level, host and family symbol with its placement
 * points, its two flip states and the Rect point list. It has no behaviour of its own.
 */
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.SplitLevel.Models
{
    public class AttachedElement
    {
        public ILevel Level;
        public IElement Host;
        public IFamilySymbol FamilySymbol;
        public XYZ LocationPoint;
        public XYZ MiddlePoint;
        public bool HandFlipped;
        public bool FaceFlipped;
        public List<XYZ> Rect;
    }
}
