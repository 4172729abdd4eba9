namespace BriraLin.RAC.Core.RevitUtilities
{
    /// <summary>
    /// Others = 2 covers every shape that is neither rectangle nor circle (nor, where a caller tells
    /// it apart, an outline with an arc: Arc).
    /// </summary>
    public enum ShapeType
    {
        Rectangle = 0,
        Circle = 1,
        Others = 2,
        Arc = 3,

        /// <summary>An L-shaped section (six straight sides).</summary>
        LFace = 4,

        /// <summary>A U-shaped section (eight straight sides).</summary>
        UFace = 5,
    }
}
