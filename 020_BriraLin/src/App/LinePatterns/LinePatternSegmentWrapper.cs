/*
 * Adapts a Revit line pattern segment to ILinePatternSegment by holding one Revit segment and
 * forwarding validity, length and type reads and writes to it. The wrapper's
 * LinePatternSegmentType is converted to and from Revit's enum by a numeric cast, so the two enums
 * must keep matching values.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace App.LinePatterns
{
  internal class LinePatternSegmentWrapper : ILinePatternSegment
  {
    private Autodesk.Revit.DB.LinePatternSegment m_rvtLinePatternSegment;

    internal LinePatternSegmentWrapper(Autodesk.Revit.DB.LinePatternSegment segment)
    {
      m_rvtLinePatternSegment = segment;
    }

    /// <summary>
    /// Creates a new Revit segment, so a wrapper made this way always has an object to forward to.
    /// The first constructor stores whatever it is given.
    /// </summary>
    internal LinePatternSegmentWrapper()
    {
      m_rvtLinePatternSegment = new Autodesk.Revit.DB.LinePatternSegment();
    }

    internal LinePatternSegmentWrapper(LinePatternSegmentType type, double length)
    {
      m_rvtLinePatternSegment = new Autodesk.Revit.DB.LinePatternSegment((Autodesk.Revit.DB.LinePatternSegmentType)type, length);
    }

    /// <summary>
    /// Whether the object is valid
    /// </summary>
    public bool IsValidObject
    {
      get { return m_rvtLinePatternSegment.IsValidObject; }
    }

    /// <summary>
    /// The length of a single dash, space or dot.
    /// </summary>
    public double Length
    {
      get { return m_rvtLinePatternSegment.Length; }
      set { m_rvtLinePatternSegment.Length = value; }
    }

    /// <summary>
    /// The pattern type of the current line pattern segment.
    /// </summary>
    public LinePatternSegmentType Type
    {
      get { return (LinePatternSegmentType)m_rvtLinePatternSegment.Type; }
      set { m_rvtLinePatternSegment.Type = (Autodesk.Revit.DB.LinePatternSegmentType)value; }
    }

    /// <summary>
    /// Lets code in the same assembly pass the wrapped segment back to Revit calls. The setter is
    /// private, so only this class can replace the segment.
    /// </summary>
    internal Autodesk.Revit.DB.LinePatternSegment RvtLinePatternSegment
    {
      get { return m_rvtLinePatternSegment; }
      private set { m_rvtLinePatternSegment = value; }
    }
  }
}
