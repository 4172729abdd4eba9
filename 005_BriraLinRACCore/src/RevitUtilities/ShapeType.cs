namespace BriraLin.RAC.Core.RevitUtilities
{
    /// <summary>
    /// Others = 2 covers every shape that is neither rectangle nor circle.
    /// </summary>
    public enum ShapeType
    {
        Rectangle = 0,
        Circle = 1,
        Others = 2,
    }
}
