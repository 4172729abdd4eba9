using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Misc
{
    /// <summary>
    /// What an export formula is worked out on.
    /// </summary>
    public class MethodParam
    {
    }

    /// <summary>
    /// An export formula worked out on one face.
    /// </summary>
    public class FaceMethodParam : MethodParam
    {
        public IFace Face { get; set; }
    }

    /// <summary>
    /// Which horizontal faces are meant: those facing up or those facing down.
    /// </summary>
    public enum SubTypeFace
    {
        Up,
        Down,
    }
}
