using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
  using Autodesk.Revit.DB;
  using System.Collections.Generic;
  using Core;
  using System.Collections;

  /// <summary>
  /// Carries no mapping attribute, so it is built only through these constructors, each of which
  /// creates a host filter that matches elements passing every given filter.
  /// </summary>
  public class LogicalAndFilter : ElementFilter, ILogicalAndFilter
  {
    /// <summary>
    /// Constructs a new LogicalAndFilter from a list of other ElementFilter objects.
    /// </summary>
    /// <param name="filters">A list of ElementFilter objects.</param>
    public LogicalAndFilter(IList<Autodesk.Revit.DB.ElementFilter> filters) 
      : base(new Autodesk.Revit.DB.LogicalAndFilter(filters)) { }

    /// <summary>
    /// Constructs a new LogicalAndFilter from a pair of other ElementFilter objects.
    /// </summary>
    /// <param name="filter1">The first filter.</param>
    /// <param name="filter2">The second filter.</param>
    public LogicalAndFilter(Autodesk.Revit.DB.ElementFilter filter1, Autodesk.Revit.DB.ElementFilter filter2) 
      : base(new Autodesk.Revit.DB.LogicalAndFilter(filter1, filter2)) { }
  }
}
