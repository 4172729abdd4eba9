namespace BriraLin.RAC.Geometry
{
    /// <summary>A segment of a face outline of a component (the outlines of the voids openings leave in a host face).</summary>
    public class RacSegment
    {
    }
}
