using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.ZhuAdapters
{
    /// <summary>
    /// The sizes of a concealed column (暗柱) its exchange adapters read, one reader per property
    /// code, in Revit's internal units (feet): the height is the element's vertical extent, the
    /// width its "b"/"宽度" and the thickness its "h"/"厚度" parameter (else its bounding box sides).
    /// </summary>
    public static class JalleRaCommon
    {
        public static double GetBHeight(IElement f) { return BasePropAdapter.GetHeight(f); }
        public static double GetBWidth(IElement f) { return BasePropAdapter.GetWidth(f); }
        public static double GetBThickness(IElement f) { return BasePropAdapter.GetThickness(f); }

        public static double GetGHeight(IElement f) { return BasePropAdapter.GetHeight(f); }
        public static double GetGWidth(IElement f) { return BasePropAdapter.GetWidth(f); }
        public static double GetGThickness(IElement f) { return BasePropAdapter.GetThickness(f); }

        public static double GetHHeight(IElement f) { return BasePropAdapter.GetHeight(f); }
        public static double GetHWidth(IElement f) { return BasePropAdapter.GetWidth(f); }
        public static double GetHThickness(IElement f) { return BasePropAdapter.GetThickness(f); }

        public static double GetDgdHeight(IElement f) { return BasePropAdapter.GetHeight(f); }
        public static double GetDgdWidth(IElement f) { return BasePropAdapter.GetWidth(f); }
        public static double GetDgdThickness(IElement f) { return BasePropAdapter.GetThickness(f); }

        public static double GetDibgHeight(IElement f) { return BasePropAdapter.GetHeight(f); }
        public static double GetDibgWidth(IElement f) { return BasePropAdapter.GetWidth(f); }
        public static double GetDibgThickness(IElement f) { return BasePropAdapter.GetThickness(f); }

        public static double GetHzdiHeight(IElement f) { return BasePropAdapter.GetHeight(f); }
        public static double GetHzdiWidth(IElement f) { return BasePropAdapter.GetWidth(f); }
        public static double GetHzdiThickness(IElement f) { return BasePropAdapter.GetThickness(f); }

        public static double GetPbgHeight(IElement f) { return BasePropAdapter.GetHeight(f); }
        public static double GetPbgWidth(IElement f) { return BasePropAdapter.GetWidth(f); }
        public static double GetPbgThickness(IElement f) { return BasePropAdapter.GetThickness(f); }
    }
}
