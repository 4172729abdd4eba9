/*
 * Holds a pair of integer X and Y coordinates, both set by the constructor.
 */
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.Common.Utils
{
    public struct POINTt
    {
        public POINTt(int x, int y) : this()
        {
            X = x;
            Y = y;
        }

        public int X;
        public int Y;
    }
}
