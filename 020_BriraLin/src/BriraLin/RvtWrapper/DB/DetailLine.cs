/*
 * Wraps a Revit detail line behind the IDetailLine interface, with the attribute pairing the Revit
 * type, interface and wrapper class.
 */
namespace BriraLin.RvtWrapper.DB
{
    [TypeMatcher(typeof(Autodesk.Revit.DB.DetailLine), typeof (BriraLin.RvtWrapper.Core.DB.IDetailLine),typeof(DetailLine))]
    internal class DetailLine : DetailCurve, BriraLin.RvtWrapper.Core.DB.IDetailLine
    {
        public DetailLine(Autodesk.Revit.DB.DetailLine detailLine) : base(detailLine)
        {
        }

        internal Autodesk.Revit.DB.DetailLine RvtDetailLine
        {
            // Casts the base class's stored element back to its concrete Revit type.
            get { return (Autodesk.Revit.DB.DetailLine)RvtElement; }
        }
    }
}
