/*
 * Wraps a Revit reference and exposes its identity and location data as wrapper types. Each member
 * reaches the underlying reference through RvtReference, which casts base.RvtObject. It runs the
 * Revit call inside Utils.WP and converts ids, points and enums on the way out.
 */
using System;
using System.Text;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB {
  public class Reference : APIObject, IReference {
      public Reference(Autodesk.Revit.DB.Reference reference)
          : base(reference)
      {
      }

      protected Reference()
      {
      }

    public Autodesk.Revit.DB.Reference RvtReference { get => (Autodesk.Revit.DB.Reference)base.RvtObject; }

    /// <summary>
    /// The wrapper document is turned back into a Revit document before Revit builds the string.
    /// </summary>
    public string ConvertToStableRepresentation(IDocument document)
      => Utils.WP(() => this.RvtReference.ConvertToStableRepresentation(document.ToRvtDb_Document()));
    /// <summary>
    /// Returns a new wrapped reference built by Revit, not this instance.
    /// </summary>
    public IReference CreateReferenceInLink() => Utils.WP(() => Utils.Wrap<Reference>(RvtReference.CreateReferenceInLink()));
    public IElementId ElementId => Utils.WP(() => Utils.Wrap<ElementId>(RvtReference.ElementId));
    public Core.DB.ElementReferenceType ElementReferenceType => Utils.WP(() => Utils.Convert(RvtReference.ElementReferenceType));
    public Core.DB.XYZ GlobalPoint => Utils.WP(() => Utils.Convert(RvtReference.GlobalPoint));
    public IElementId LinkedElementId => Utils.WP(() => Utils.Wrap<ElementId>(RvtReference.LinkedElementId));
    public IUV UVPoint => Utils.WP(() => Utils.Convert(RvtReference.UVPoint));
  }
}
