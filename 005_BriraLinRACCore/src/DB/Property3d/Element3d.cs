namespace BriraLin.RAC.Core.DB.Property3d
{
    /// <summary>
    /// A component as a solid element in space (every model instance is one).
    /// </summary>
    public interface IElement3d
    {
    }

    /// <summary>
    /// A component as a wall piece a finish covers (every model instance can be one).
    /// </summary>
    public interface IWall3d : IElement3d
    {
    }

    /// <summary>
    /// The integer parameter a deduction is run with.
    /// </summary>
    public enum IntergerParam
    {
        Zero = 0,
        One = 1
    }
}
