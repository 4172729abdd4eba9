/*
 * Wraps a Revit sketch plane as an element and offers three ways to create one in a document: from
 * a datum's element id, from a plane, or from a reference to a planar face. Each factory casts the
 * document and the argument to this library's concrete types, calls Revit's matching Create, and
 * wraps the new Revit sketch plane. GetPlane returns a new Plane wrapper on every call.
 */
using BriraLin.RvtWrapper.Core.DB;
using System.Runtime.CompilerServices;
using RvtSketchPlane = Autodesk.Revit.DB.SketchPlane;

namespace BriraLin.RvtWrapper.DB
{
    [TypeMatcher( typeof( RvtSketchPlane ), typeof( ISketchPlane ), typeof( SketchPlane ) )]
    class SketchPlane : Element, ISketchPlane
    {
        [MethodImpl( MethodImplOptions.NoInlining )]
        public SketchPlane( RvtSketchPlane sketchPlane )
            : base( sketchPlane )
        { }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public static ISketchPlane Create( IDocument document, IElementId datumId )
        {
            // A document or id from another IDocument or IElementId implementation raises
            // InvalidCastException before Revit is called.
            return new SketchPlane(
                RvtSketchPlane.Create( ( ( Document )document ).RvtDocument, ( ( ElementId )datumId ).RvtElementId ) );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public static ISketchPlane Create( IDocument document, IPlane plane )
        {
            return new SketchPlane(
                RvtSketchPlane.Create( ( ( Document )document ).RvtDocument, ( ( Plane )plane ).RvtPlane ) );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public static ISketchPlane Create( IDocument document, IReference planarFaceReference )
        {
            return new SketchPlane(
                RvtSketchPlane.Create( ( ( Document )document ).RvtDocument, ( ( Reference )planarFaceReference ).RvtReference ) );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public IPlane GetPlane()
        {
            return new Plane( this.RvtSketchPlane.GetPlane() );
        }

        /// <summary>
        /// Downcasts the element held by the base; this holds because the only constructor takes a
        /// Revit sketch plane.
        /// </summary>
        internal RvtSketchPlane RvtSketchPlane
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return ( RvtSketchPlane )this.RvtElement; }
        }
    }
}
