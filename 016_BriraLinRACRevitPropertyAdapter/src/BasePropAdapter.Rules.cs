using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>
    /// The readings the rule adapters (断桥, 金属幕墙 ...) combine: named parameters and the section area.
    /// </summary>
    public abstract partial class BasePropAdapter
    {
        /// <summary>The number the named parameter holds (as ci reads it); 0 when it is missing.</summary>
        protected double FS(IElement f, string name)
        {
            return ci(f, name);
        }

        /// <summary>The sum of the numbers the named parameters hold (missing ones count 0).</summary>
        protected double ZFS(IElement f, params string[] names)
        {
            return names.Sum(name => ci(f, name));
        }

        /// <summary>The element's section: the area of its down-facing faces, in square metres.</summary>
        protected static double GetSectionFaceArea(IElement f)
        {
            return ComputeInfo(f).BottomFaces.Sum(face => face.Area) * SquareMetresPerSquareFoot;
        }
    }
}
