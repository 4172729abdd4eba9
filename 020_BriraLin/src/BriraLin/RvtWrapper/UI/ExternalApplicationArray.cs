/*
 * Adapts a Revit ExternalApplicationArray to the Core.UI array interface. Reads wrap each stored
 * Revit application in a new ExternalApplication. Writes unwrap the Core item back to its Revit
 * object, so the Revit array holds the data. Iterators and enumeration are wrapped the same way
 * through ExternalApplicationArrayIterator.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.UI;

namespace BriraLin.RvtWrapper.UI
{
  public class ExternalApplicationArray : Core.UI.IExternalApplicationArray
  {
    internal Autodesk.Revit.UI.ExternalApplicationArray GetRevitArray { get; private set; }

    internal ExternalApplicationArray(Autodesk.Revit.UI.ExternalApplicationArray array)
    {
      GetRevitArray = array;
    }
    /// <summary>
    /// Creates a new, empty Revit array to wrap.
    /// </summary>
    public ExternalApplicationArray() { GetRevitArray = new Autodesk.Revit.UI.ExternalApplicationArray(); }
    public virtual void Clear() { GetRevitArray.Clear(); }
    public virtual Core.UI.IExternalApplicationArrayIterator ForwardIterator() { return new ExternalApplicationArrayIterator(GetRevitArray.ForwardIterator()); }
    public virtual Core.UI.IExternalApplicationArrayIterator ReverseIterator() { return new ExternalApplicationArrayIterator(GetRevitArray.ReverseIterator()); }
    public virtual System.Collections.IEnumerator GetEnumerator()
    {
      // Yields ExternalApplication wrappers, like get_Item.
      return GetRevitArray.Cast<Autodesk.Revit.UI.IExternalApplication>().Select(app => new ExternalApplication(app) as Core.UI.IIExternalApplication).GetEnumerator();
    }
    /// <summary>
    /// Append, Insert and set_Item cast to the concrete ExternalApplication and throw
    /// InvalidCastException for any other IIExternalApplication implementation.
    /// </summary>
    public virtual void Append(BriraLin.RvtWrapper.Core.UI.IIExternalApplication item) { GetRevitArray.Append(((BriraLin.RvtWrapper.UI.ExternalApplication)item).GetRevitApplication); }
    public virtual void Insert(BriraLin.RvtWrapper.Core.UI.IIExternalApplication item, int index) { GetRevitArray.Insert(((BriraLin.RvtWrapper.UI.ExternalApplication)item).GetRevitApplication, index); }
    /// <summary>
    /// Each call builds a new wrapper, so two reads of the same index give distinct objects around
    /// one Revit application.
    /// </summary>
    public virtual Core.UI.IIExternalApplication get_Item(int index) { return new ExternalApplication(GetRevitArray.get_Item(index)); }
    public virtual void set_Item(int index, Core.UI.IIExternalApplication value) { GetRevitArray.set_Item(index, ((BriraLin.RvtWrapper.UI.ExternalApplication)value).GetRevitApplication); }
    public virtual bool IsEmpty { get { return GetRevitArray.IsEmpty; } }
    public virtual int Size { get { return GetRevitArray.Size; } }
    /// <summary>
    /// Disposing clears the wrapped Revit array rather than disposing it.
    /// </summary>
    public void Dispose() { GetRevitArray.Clear(); }
    public bool IsReadOnly { get { return false; } }
  }
}
