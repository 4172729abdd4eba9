/*
 * Wraps a Revit UI Rectangle behind the Core.UI interface. Every coordinate read and write, the
 * normalization check and disposal pass straight to the Revit object.
 */
using System;

using Autodesk.Revit.UI;

namespace BriraLin.RvtWrapper.UI
{
  public class Rectangle : Core.UI.IRectangle, IDisposable
  {
    internal Autodesk.Revit.UI.Rectangle GetRevitRectangle { get; private set; }

    /// <summary>
    /// Shares the given Revit rectangle, so edits through this wrapper change it. The public
    /// constructors instead create their own Revit rectangle.
    /// </summary>
    internal Rectangle(Autodesk.Revit.UI.Rectangle rect)
    {
      GetRevitRectangle = rect;
    }
    public Rectangle(int left, int top, int right, int bottom) { GetRevitRectangle = new Autodesk.Revit.UI.Rectangle(left, top, right, bottom); }
    public Rectangle() { GetRevitRectangle = new Autodesk.Revit.UI.Rectangle(); }
    /// <summary>
    /// Throws NullReferenceException when other is null.
    /// </summary>
    public Rectangle(Rectangle other) { GetRevitRectangle = new Autodesk.Revit.UI.Rectangle(other.GetRevitRectangle); }
    public bool IsNormalized() { return GetRevitRectangle.IsNormalized(); }
    public void Dispose() { GetRevitRectangle.Dispose(); }
    public bool IsValidObject { get { return GetRevitRectangle.IsValidObject; } }
    public int Bottom { get { return GetRevitRectangle.Bottom; } set { GetRevitRectangle.Bottom = value; } }
    public int Right { get { return GetRevitRectangle.Right; } set { GetRevitRectangle.Right = value; } }
    public int Top { get { return GetRevitRectangle.Top; } set { GetRevitRectangle.Top = value; } }
    public int Left { get { return GetRevitRectangle.Left; } set { GetRevitRectangle.Left = value; } }
  }
}
