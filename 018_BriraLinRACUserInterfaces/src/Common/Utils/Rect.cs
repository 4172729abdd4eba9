using System.Runtime.InteropServices;

namespace BriraLin.RAC.UserInterfaces.Common.Utils
{
    /// <summary>
    /// 矩形结构.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Rect
    {
        /// <summary>
        /// The left side of the rectangle.
        /// </summary>
        public int Left;

        /// <summary>
        /// The top of the rectangle.
        /// </summary>
        public int Top;

        /// <summary>
        /// The right of the rectangle.
        /// </summary>
        public int Right;

        /// <summary>
        /// The bottom of the rectangle.
        /// </summary>
        public int Bottom;

        /// <summary>
        /// Its width and height, and its top moved (the bottom with it).
        /// </summary>
        public int Width
        {
            get { return Right - Left; }
        }

        public int Height
        {
            get { return Bottom - Top; }
        }

        public int Y
        {
            get { return Top; }
            set
            {
                Bottom += value - Top;
                Top = value;
            }
        }
    }
}
