/*
 * Adapts an enumerator over Revit external applications to the Core.UI iterator interface,
 * wrapping each current element in a new ExternalApplication.
 */
using System.Collections;
using System.Collections.Generic;

using Autodesk.Revit.UI;

namespace BriraLin.RvtWrapper.UI
{
  public class ExternalApplicationArrayIterator : Core.UI.IExternalApplicationArrayIterator
  {
    internal System.Collections.IEnumerator GetInnerEnumerator { get; private set; }

    /// <summary>
    /// Null when the inner enumerator is not a Revit ExternalApplicationArrayIterator.
    /// </summary>
    internal Autodesk.Revit.UI.ExternalApplicationArrayIterator GetRevitIterator { get { return GetInnerEnumerator as Autodesk.Revit.UI.ExternalApplicationArrayIterator; } }

    internal ExternalApplicationArrayIterator(System.Collections.IEnumerator enumerator)
    {
      GetInnerEnumerator = enumerator;
    }
    /// <summary>
    /// Disposing only resets the inner enumerator to its start.
    /// </summary>
    public void Dispose() { GetInnerEnumerator.Reset(); }
    public bool IsReadOnly { get { return false; } }
    public bool MoveNext() { return GetInnerEnumerator.MoveNext(); }
    public void Reset() { GetInnerEnumerator.Reset(); }
    /// <summary>
    /// Throws InvalidCastException if the inner element is not a Revit IExternalApplication.
    /// </summary>
    public Core.UI.IIExternalApplication Current { get { return new ExternalApplication((Autodesk.Revit.UI.IExternalApplication)GetInnerEnumerator.Current); } }
    object System.Collections.IEnumerator.Current { get { return Current; } }
  }
}
