/*
 * Wraps a host DetailArc as IDetailArc. On top of what DetailCurve provides, it adds only a typed
 * view of the held element, and its TypeMatcher lets the matcher create it for host DetailArc
 * objects.
 */
using System.Runtime.CompilerServices;

namespace BriraLin.RvtWrapper.DB
{
    [TypeMatcher(typeof(Autodesk.Revit.DB.DetailArc), typeof(BriraLin.RvtWrapper.Core.DB.IDetailArc), typeof(DetailArc))]
    internal class DetailArc : DetailCurve, BriraLin.RvtWrapper.Core.DB.IDetailArc
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DetailArc(Autodesk.Revit.DB.DetailArc detailArc)
            : base(detailArc)
        {            
        }

        internal Autodesk.Revit.DB.DetailArc RvtDetailArc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Autodesk.Revit.DB.DetailArc)RvtElement;
            }
        }
    }
}
