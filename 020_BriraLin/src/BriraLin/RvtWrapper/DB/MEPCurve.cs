using Application = BriraLin.RvtWrapper.ApplicationServices.Application;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
  /// <summary>
  /// Maps host MEP curves such as pipes, ducts and conduits to this wrapper.
  /// </summary>
  [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.MEPCurve), typeof(IMEPCurve), typeof(MEPCurve))]
  public class MEPCurve : HostObject, IMEPCurve
  {
      public MEPCurve(Autodesk.Revit.DB.MEPCurve mEPCurve)
          : base(mEPCurve)
      {
      }

      protected MEPCurve()
      {
      }

    private Autodesk.Revit.DB.MEPCurve RvtMepCurve
    {
      // The as cast gives null for any other element, so every member below would then throw
      // NullReferenceException.
      get { return Value as Autodesk.Revit.DB.MEPCurve; }
    }

    /// <summary>
    /// The pipe connection manager which manages the connectors of the current element.
    /// </summary>
    public IConnectorManager ConnectorManager
    {
      get { return Application.WrapConnectorManager(RvtMepCurve.ConnectorManager); }
    }

    /// <summary>
    /// The diameter of the current pipe.
    /// </summary>
    public double Diameter
    {
      // Read only here; the size cannot be changed through this wrapper.
      get { return RvtMepCurve.Diameter; }
    }

    /// <summary>
    /// The height of the duct or conduit.
    /// </summary>
    public double Height
    {
      get { return RvtMepCurve.Height; }
    }

    /// <summary>
    /// The level offset for the MEP curve.
    /// </summary>
    public double LevelOffset
    {
      get { return RvtMepCurve.LevelOffset; }
      set { RvtMepCurve.LevelOffset = value; }
    }

    /// <summary>
    /// The MEP system that holds the MEP curve.
    /// </summary>
    public IMEPSystem MEPSystem
    {
      // Wraps whatever system the host reports, which can be none for a curve not yet in a system.
      get { return Application.WrapMEPSystem(RvtMepCurve.MEPSystem); }
    }

    /// <summary>
    /// The reference level which defines the elevation of the MEP curve.
    /// </summary>
    public ILevel ReferenceLevel
    {
      get { return Application.WrapLevel(RvtMepCurve.ReferenceLevel); }
      // The level is unwrapped to its host object before it is assigned.
      set { RvtMepCurve.ReferenceLevel = Application.UnWrapLevel(value); }
    }

    /// <summary>
    /// The width of the current duct or conduit.
    /// </summary>
    public double Width
    {
      get { return RvtMepCurve.Width; }
    }
  }
}
