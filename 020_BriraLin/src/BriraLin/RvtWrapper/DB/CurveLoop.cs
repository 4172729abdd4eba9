/*
 * Wraps a Revit curve loop and exposes building, querying and iterating it through the ICurveLoop
 * interface. A loop can be created empty, taken over from an existing Revit loop, built from
 * wrapper curves, or made by thickening one curve; each way stores a single Revit loop that every
 * later call works on. Enumeration turns each Revit curve back into a wrapper as it goes.
 * Disposing the wrapper disposes that Revit loop, including one the caller passed in, so the
 * wrapper has to be treated as its owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.RvtWrapper.Core.DB;

using RvtCurve = Autodesk.Revit.DB.Curve;
using RvtCurveLoop = Autodesk.Revit.DB.CurveLoop;
using RvtPlane = Autodesk.Revit.DB.Plane;

namespace BriraLin.RvtWrapper.DB
{
    class CurveLoop : ICurveLoop
    {
        public RvtCurveLoop RvtCurveLoop { [MethodImpl( MethodImplOptions.NoInlining )] get; [MethodImpl( MethodImplOptions.NoInlining )] private set; }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public CurveLoop()
        {
            RvtCurveLoop = new RvtCurveLoop();
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public CurveLoop( RvtCurveLoop curveLoop )
        {
            RvtCurveLoop = curveLoop;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public CurveLoop( IEnumerable<ICurve> curves )
        {
            // OfType keeps only this library's Curve objects, so null entries and other ICurve
            // implementations are dropped without error; the remaining curves reach Revit in their
            // given order.
            IEnumerable<Curve> bimTypedCurves = curves.OfType<Curve>();
            List<RvtCurve> items = bimTypedCurves.Select( c => c.RvtCurve ).ToList();
            RvtCurveLoop = RvtCurveLoop.Create( items );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public CurveLoop( ICurve pCurve, double thickness, XYZ normal )
        {
            // Unlike the enumerable constructor, the curve is cast directly, so anything other
            // than a wrapper Curve throws.
            RvtCurveLoop = RvtCurveLoop.CreateViaThicken( ( ( Curve )pCurve ).RvtCurve, thickness, normal.ToRevitXYZ() );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public void Append( ICurve curve )
        {
            Curve bimCurve = curve as Curve;

            // A null or foreign curve is skipped without error instead of being appended.
            if ( bimCurve == null )
                return;

            RvtCurveLoop.Append( bimCurve.RvtCurve );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public System.Collections.Generic.IEnumerator<ICurve> GetEnumerator()
        {
            // The matcher turns each Revit curve into a geometry wrapper, which is then cast to
            // ICurve. Cast is lazy, so a wrapper that is not an ICurve raises InvalidCastException
            // only when iteration reaches it.
            return RvtCurveLoop.Select( new Func<RvtCurve, IGeometryObject>( BimTypesAndRevitTypesMatcher.NewGeometryObject ) ).Cast<ICurve>().GetEnumerator();
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public void Dispose()
        {
            // Disposes the Revit loop itself, which also affects anyone else holding that Revit
            // object, such as the caller of the CurveLoop(RvtCurveLoop) constructor.
            RvtCurveLoop.Dispose();
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public IPlane GetPlane()
        {
            RvtPlane originalPlane = RvtCurveLoop.GetPlane();

            // When Revit reports no plane, the method returns null rather than an empty wrapper.
            if ( originalPlane != null )
                return new Plane( this.RvtCurveLoop.GetPlane() );

            return null;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public double GetRectangularHeight( IPlane plane )
        {
            // The plane is cast directly, so a null or foreign IPlane throws here, while
            // IsRectangular returns false for the same input.
            return this.RvtCurveLoop.GetRectangularHeight( ( ( Plane )plane ).RvtPlane );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public double GetRectangularWidth( IPlane plane )
        {
            return this.RvtCurveLoop.GetRectangularWidth( ( ( Plane )plane ).RvtPlane );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public bool HasPlane()
        {
            return this.RvtCurveLoop.HasPlane();
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public double GetExactLength()
        {
            return this.RvtCurveLoop.GetExactLength();
        }

        public bool IsCounterclockwise( XYZ normal )
        {
            return this.RvtCurveLoop.IsCounterclockwise( normal.ToRevitXYZ() );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public bool IsOpen()
        {
            return this.RvtCurveLoop.IsOpen();
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public bool IsRectangular( IPlane plane )
        {
            Plane bimPlane = plane as Plane;
            if ( bimPlane != null )
            {
                RvtPlane rvtPlane = bimPlane.RvtPlane;

                // A null or foreign plane, or a wrapper with no Revit plane inside, gives false
                // instead of an exception.
                if ( rvtPlane != null )
                    return this.RvtCurveLoop.IsRectangular( rvtPlane );
            }

            return false;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public void Flip()
        {
            RvtCurveLoop.Flip();
        }
    }
}
