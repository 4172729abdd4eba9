/*
 * Wraps a Revit LinkElementId, built from an existing one, from a host element id alone, or from a
 * host and linked id pair. Its host, linked and link instance ids are returned through
 * Application.WrapElementId as IElementId values.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace App.LinkElements
{
  using BriraLin.RvtWrapper;
  using BriraLin.RvtWrapper.DB;

  internal class LinkElementIdWrapper : ILinkElementId
  {
    private Autodesk.Revit.DB.LinkElementId m_linkElementId;

    public LinkElementIdWrapper(Autodesk.Revit.DB.LinkElementId id)
    {
      m_linkElementId = id;
    }

    public LinkElementIdWrapper(Autodesk.Revit.DB.ElementId hostId)
    {
      m_linkElementId = new Autodesk.Revit.DB.LinkElementId(hostId);
    }

    public LinkElementIdWrapper(Autodesk.Revit.DB.ElementId hostId, Autodesk.Revit.DB.ElementId linkedId)
    {
      m_linkElementId = new Autodesk.Revit.DB.LinkElementId(hostId, linkedId);
    }

    public IElementId HostElementId
    {
      get { return Application.WrapElementId(m_linkElementId.HostElementId); }
    }

    public IElementId LinkedElementId
    {
      get { return Application.WrapElementId(m_linkElementId.LinkedElementId); }
    }

    public IElementId LinkInstanceId
    {
      get { return Application.WrapElementId(m_linkElementId.LinkInstanceId); }
    }

    /// <summary>
    /// Gives assembly code the underlying Revit id so it can be handed back to Revit methods.
    /// </summary>
    internal Autodesk.Revit.DB.LinkElementId RvtLinkElementId
    {
      get { return m_linkElementId; }
      private set { m_linkElementId = value; }
    }
  }
}
