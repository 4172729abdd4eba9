/*
 * Wraps a host Revit stairs run behind the neutral IStairsRun interface. Every member reads or
 * writes the host object through RvtStairsRun, which casts the element held by the Element base
 * class. Results are converted on the way out: element id lists become new lists of ElementId
 * wrappers, and curve loops, references and the parent stairs get fresh wrapper objects. Enums are
 * cast by numeric value in both directions. The TypeMatcher attribute registers the class so that
 * BimTypesAndRevitTypesMatcher turns host StairsRun objects into it.
 */
using System.Linq;
using System.Runtime.CompilerServices;

namespace BriraLin.RvtWrapper.DB.Architecture
{
    /// <summary>
    /// Ties the host StairsRun to IStairsRun and this class. A second TypeMatcher naming either
    /// type makes the matcher's loading fail.
    /// </summary>
    [TypeMatcher(typeof(Autodesk.Revit.DB.Architecture.StairsRun), typeof(BriraLin.RvtWrapper.Core.DB.Architecture.IStairsRun), typeof(StairsRun))]
    internal class StairsRun : Element, BriraLin.RvtWrapper.Core.DB.Architecture.IStairsRun
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StairsRun(Autodesk.Revit.DB.Architecture.StairsRun stairsRun)
            : base(stairsRun)
        {            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Collections.Generic.IList<BriraLin.RvtWrapper.Core.DB.IElementId> GetAllSupports()
        {
            System.Collections.Generic.IList<Autodesk.Revit.DB.ElementId> idArray = RvtStairsRun.GetAllSupports();
            // Each call builds a new list with one new ElementId wrapper per host id, in host
            // order. The Cast is needed because ToList on the Select alone gives a List of
            // ElementId, which is not an IList of IElementId.
            return idArray.Select(i => new ElementId(i)).Cast<BriraLin.RvtWrapper.Core.DB.IElementId>().ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BriraLin.RvtWrapper.Core.DB.ICurveLoop GetFootprintBoundary()
        {
            Autodesk.Revit.DB.CurveLoop curveLoop = RvtStairsRun.GetFootprintBoundary();
            // A new CurveLoop wrapper is made on every call, so two calls return different wrapper
            // objects.
            return new CurveLoop(curveLoop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Collections.Generic.IList<BriraLin.RvtWrapper.Core.DB.IElementId> GetLeftSupports()
        {
            System.Collections.Generic.IList<Autodesk.Revit.DB.ElementId> idArray = RvtStairsRun.GetLeftSupports();
            // This uses the same conversion as GetAllSupports, over the host's left-side supports
            // only.
            return idArray.Select(i => new ElementId(i)).Cast<BriraLin.RvtWrapper.Core.DB.IElementId>().ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BriraLin.RvtWrapper.Core.DB.IReference GetNumberSystemReference(BriraLin.RvtWrapper.Core.DB.Architecture.StairsNumberSystemReferenceOption referenceOption)
        {
            // The neutral option is cast to the host enum by number, so both enums must use the
            // same numeric values.
            Autodesk.Revit.DB.Reference revitReference = RvtStairsRun.GetNumberSystemReference((Autodesk.Revit.DB.Architecture.StairsNumberSystemReferenceOption)referenceOption);
            return new Reference(revitReference);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Collections.Generic.IList<BriraLin.RvtWrapper.Core.DB.IElementId> GetRightSupports()
        {
            System.Collections.Generic.IList<Autodesk.Revit.DB.ElementId> idArray = RvtStairsRun.GetRightSupports();
            // This uses the same conversion as GetAllSupports, over the host's right-side supports
            // only.
            return idArray.Select(i => new ElementId(i)).Cast<BriraLin.RvtWrapper.Core.DB.IElementId>().ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BriraLin.RvtWrapper.Core.DB.Architecture.IStairs GetStairs()
        {
            Autodesk.Revit.DB.Architecture.Stairs stairs = RvtStairsRun.GetStairs();
            // The stairs are wrapped directly with Stairs, not through
            // BimTypesAndRevitTypesMatcher, so the result is always this Stairs class.
            return new Stairs(stairs);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BriraLin.RvtWrapper.Core.DB.ICurveLoop GetStairsPath()
        {
            Autodesk.Revit.DB.CurveLoop curveLoop = RvtStairsRun.GetStairsPath();
            return new CurveLoop(curveLoop);
        }

        public int ActualRisersNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return RvtStairsRun.ActualRisersNumber;
            }
        }

        public double ActualRunWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return RvtStairsRun.ActualRunWidth;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Setters write straight to the host element. Like any change to the Revit model,
                // this is accepted only inside an open transaction.
                RvtStairsRun.ActualRunWidth = value;
            }
        }

        public int ActualTreadsNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return RvtStairsRun.ActualTreadsNumber;
            }
        }

        public double BaseElevation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return RvtStairsRun.BaseElevation;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                RvtStairsRun.BaseElevation = value;
            }
        }

        public bool BeginsWithRiser
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return RvtStairsRun.BeginsWithRiser;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                RvtStairsRun.BeginsWithRiser = value;
            }
        }

        public bool EndsWithRiser
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return RvtStairsRun.EndsWithRiser;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                RvtStairsRun.EndsWithRiser = value;
            }
        }

        public double ExtensionBelowRiserBase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return RvtStairsRun.ExtensionBelowRiserBase;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                RvtStairsRun.ExtensionBelowRiserBase = value;
            }
        }

        public double ExtensionBelowTreadBase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return RvtStairsRun.ExtensionBelowTreadBase;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                RvtStairsRun.ExtensionBelowTreadBase = value;
            }
        }

        public double Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return RvtStairsRun.Height;
            }
        }

        public BriraLin.RvtWrapper.Core.DB.Architecture.StairsRunJustification LocationLineJustification
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The justification enums are converted by number. A value with no member on the
                // other side is kept as a bare number.
                return (BriraLin.RvtWrapper.Core.DB.Architecture.StairsRunJustification)RvtStairsRun.LocationLineJustification;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                RvtStairsRun.LocationLineJustification = (Autodesk.Revit.DB.Architecture.StairsRunJustification)value;
            }
        }

        public BriraLin.RvtWrapper.Core.DB.Architecture.StairsRunStyle StairsRunStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // StairsRunStyle is only read here and is converted by number, like
                // LocationLineJustification.
                return (BriraLin.RvtWrapper.Core.DB.Architecture.StairsRunStyle)RvtStairsRun.StairsRunStyle;
            }
        }

        public double TopElevation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return RvtStairsRun.TopElevation;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                RvtStairsRun.TopElevation = value;
            }
        }

        internal Autodesk.Revit.DB.Architecture.StairsRun RvtStairsRun
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Every member goes through this cast of the base class's RvtElement. It throws
                // InvalidCastException if that object is not a host StairsRun.
                return (Autodesk.Revit.DB.Architecture.StairsRun)RvtElement;
            }
        }        
    }
}
