/*
 * Exposes the red, green and blue bytes of a wrapped Revit color as read-only properties, each
 * read from the Revit object on access.
 */
using BriraLin.RvtWrapper.Core.DB;
using RvtColor = Autodesk.Revit.DB.Color;

namespace BriraLin.RvtWrapper.DB
{
    public class Color : APIObject, IColor
    {
        public Color(Autodesk.Revit.DB.Color color)
            : base(color)
        {
        }

        protected Color()
        {
        }

        public RvtColor RvtColor => (RvtColor)RvtAPIObject;
        
        public byte Blue => RvtColor.Blue;
        public byte Green => RvtColor.Green;
        public byte Red => RvtColor.Red;
    }
}
