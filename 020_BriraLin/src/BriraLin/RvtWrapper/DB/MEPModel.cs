using Application = BriraLin.RvtWrapper.ApplicationServices.Application;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
  using Core;

  /// <summary>
  /// Not mapped by attribute; it wraps the host MEP model held in the base Value.
  /// </summary>
  public class MEPModel : APIObject, IMEPModel
  {
    internal Autodesk.Revit.DB.MEPModel RvtMepModel
    {
      // A direct cast, so a held value of another type throws rather than giving null.
      get { return (Autodesk.Revit.DB.MEPModel)base.Value; }
    }
    /// <summary>
    /// The pipe connection manager which manages the connectors of the current element.
    /// </summary>
    public IConnectorManager ConnectorManager
    {
      get { return Application.WrapConnectorManager(RvtMepModel.ConnectorManager); }
    }
  }
}
