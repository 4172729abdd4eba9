/*
 * Wraps a Revit API curve behind ICurve and forwards each member to it. Every member casts the
 * held InternalObject back to the Revit curve, calls the matching Revit member, and converts the
 * result. Points are rebuilt component by component as wrapper XYZ values, Revit objects go
 * through Wrap into wrapper interfaces, and enum results are cast across. Arguments are unwrapped
 * the other way: XYZ values become new Revit XYZ objects, and ICurve or ITransform values are cast
 * to concrete wrapper types to reach their Revit object. A second namespace exposes a Revit
 * CurveArray in the same manner.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Extensions;
using static Mappings;
using RevitApi = Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.DB
{
	[WrapperMapping(typeof(RevitApi.Curve), typeof(ICurve), typeof(Curve))]
	public class Curve : GeometryObject, ICurve
	{
		public Curve(Autodesk.Revit.DB.Curve curve)
		    : base(curve)
		{
		}

		protected Curve()
		{
		}

		public RevitApi.Curve RvtCurve { get { return (RevitApi.Curve)this.InternalObject; } }

        public ICurve Clone()
        {
            return ((RevitApi.Curve)this.InternalObject).Clone().Wrap<ICurve>();
        }

        public ITransform ComputeDerivatives(double position, bool normalized)
        {
            return ((RevitApi.Curve) this.InternalObject).ComputeDerivatives(position, normalized).Wrap<ITransform>();
        }
        
        public double ComputeNormalizedParameter(double param)
        {
            return ((RevitApi.Curve)this.InternalObject).ComputeNormalizedParameter(param);
        }

        public double ComputeRawParameter(double param)
        {
            return ((RevitApi.Curve)this.InternalObject).ComputeRawParameter(param);
        }

        public ICurve CreateTransformed(ITransform viewTransform)
        {
            // The transform must be an APIObject holding a Revit Transform; any other ITransform
            // implementation throws InvalidCastException at the cast.
            return ((RevitApi.Curve)this.InternalObject).CreateTransformed((RevitApi.Transform)((APIObject)viewTransform).InternalObject).Wrap<ICurve>();
        }

        public double Distance(XYZ point)
        {
            // The wrapper point is copied into a new Revit XYZ by its X, Y and Z, so the Revit
            // call never sees the wrapper object.
            return ((RevitApi.Curve)this.InternalObject).Distance(new RevitApi.XYZ(point.X, point.Y, point.Z));
        }

        public XYZ Evaluate(double param, bool normalized)
        {
            var point = ((RevitApi.Curve)this.InternalObject).Evaluate(param, normalized);
            // A fresh wrapper XYZ is built from the Revit point, so changing it does not touch the
            // Revit geometry.
            return new XYZ(point.X, point.Y, point.Z);
        }

        public double GetEndParameter(int endIndex)
        {
            return ((RevitApi.Curve)this.InternalObject).GetEndParameter(endIndex);
        }

        /// <summary>
        /// Index 0 is the start and 1 is the end of a bound curve, as in the Revit API.
        /// </summary>
        public XYZ GetEndPoint(int index)
        {
            var point = ((RevitApi.Curve)this.InternalObject).GetEndPoint(index);
            return new XYZ(point.X, point.Y, point.Z);
        }

        public IReference GetEndPointReference(int index)
        {
            return ((RevitApi.Curve)this.InternalObject).GetEndPointReference(index).Wrap<IReference>();
        }

        public bool IsInside(double parameter)
        {
            return ((RevitApi.Curve)this.InternalObject).IsInside(parameter);
        }

        public bool IsInside(double parameter, out int isAtEndPoint)
        {
            return ((RevitApi.Curve)this.InternalObject).IsInside(parameter, out isAtEndPoint);
        }

        /// <summary>
        /// Bounds change on the wrapped Revit curve itself, so every wrapper that shares this Revit
        /// object sees the new bounds.
        /// </summary>
        public void MakeBound(double parameter0, double parameter1)
        {
            ((RevitApi.Curve)this.InternalObject).MakeBound(parameter0, parameter1);
        }

        public void MakeUnbound()
        {
            ((RevitApi.Curve)this.InternalObject).MakeUnbound();
        }

        public IIntersectionResult Project(XYZ point)
        {
            return ((RevitApi.Curve)this.InternalObject).Project(new RevitApi.XYZ(point.X, point.Y, point.Z)).Wrap<IIntersectionResult>();
        }

        public IList<XYZ> Tessellate()
        {
            // Each tessellation point is copied into a new wrapper XYZ, and ToList builds the list
            // eagerly, so the returned list does not depend on the Revit collection.
            return ((RevitApi.Curve)this.InternalObject).Tessellate().Select(xyz => new XYZ(xyz.X, xyz.Y, xyz.Z)).ToList();
        }

        public double ApproximateLength
        {
            get { return ((RevitApi.Curve) this.InternalObject).ApproximateLength; }
        }

        /// <summary>
        /// A host curve is a 3D curve, never a sketch's 2D curve; the reversed mark is kept for the callers
        /// that flip 2D curves.
        /// </summary>
        public bool IsCurve2D
        {
            get { return false; }
        }

        /// <summary>
        /// This flag lives only on the wrapper object; no member here reads it or passes it to the
        /// Revit curve.
        /// </summary>
        public bool Reversed { get; set; }

        public bool IsLine
        {
            // The test is on the wrapper's own type, not on the Revit curve, so a Revit line
            // wrapped as a plain Curve reports false.
            get { return this is ILine; }
        }

        public bool IsCurve
        {
            // Defined as the negation of IsLine, so any wrapper that does not implement ILine
            // counts as a curve.
            get { return !IsLine; }
        }

        public bool IsBound
        {
            get { return ((RevitApi.Curve) this.InternalObject).IsBound; }
        }

        public bool IsCyclic
        {
            get { return ((RevitApi.Curve) this.InternalObject).IsCyclic; }
        }

        public ICurve CreateReversed()
        {
            return ((RevitApi.Curve)this.InternalObject).CreateReversed().Wrap<ICurve>();
        }

        public ICurve CreateOffset(double offsetDist, XYZ referenceVector)
        {
            return ((RevitApi.Curve)this.InternalObject).CreateOffset(offsetDist, new RevitApi.XYZ(referenceVector.X, referenceVector.Y, referenceVector.Z)).Wrap<ICurve>();
        }

        public double Length
        {
            get { return ((RevitApi.Curve) this.InternalObject).Length; }
        }

        public double Period
        {
            get { return ((RevitApi.Curve) this.InternalObject).Period; }
        }

        public IReference Reference
        {
            get { return ((RevitApi.Curve) this.InternalObject).Reference.Wrap<IReference>(); }
        }

        public SetComparisonResult Intersect(ICurve curve)
        {
            // The argument must derive from Curve to reach RvtCurve. The Revit enum is cast
            // numerically, so both SetComparisonResult enums must share their values.
            return (SetComparisonResult)((RevitApi.Curve)this.InternalObject).Intersect(((Curve)curve).RvtCurve);
        }

        public SetComparisonResult Intersect(ICurve curve, out IIntersectionResultArray resultArray)
        {
            RevitApi.IntersectionResultArray revitResultArray;
            // Revit fills the out array during the call, and it is wrapped only after the call
            // returns.
            var result = (SetComparisonResult)((RevitApi.Curve)this.InternalObject).Intersect(((Curve)curve).RvtCurve, out revitResultArray);
            resultArray = revitResultArray.Wrap<IIntersectionResultArray>();
            return result;
        }
    }
}

#region region Curve provider

namespace CurveArrayWrappers
{
    /// <summary>
    /// Keeps no copy of the curves; every read goes to the held Revit CurveArray at the time of the
    /// call.
    /// </summary>
    internal class CurveArrayWrapper : BriraLin.RvtWrapper.DB.APIObject, ICurveArray
    {
        readonly IList<ICurve> curves;

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumerates the Revit array, wrapping each item as ICurve, like GetItem.
            return ((RevitApi.CurveArray) this.InternalObject).Cast<RevitApi.Curve>().Select(c => c.Wrap<ICurve>()).GetEnumerator();
        }

        public bool IsEmpty
        {
            get { return ((RevitApi.CurveArray) this.InternalObject).IsEmpty;  }
        }

        public int Size
        {
            get { return ((RevitApi.CurveArray) this.InternalObject).Size;  }
        }

        public void Append(ICurve curve)
        {
            ((RevitApi.CurveArray) this.InternalObject).Append(((BriraLin.RvtWrapper.DB.Curve)curve).RvtCurve);
        }

        public ICurve GetItem(int index)
        {
            // get_Item is the Revit CurveArray indexer accessor, and its result is wrapped as
            // ICurve, as in the enumerator.
            return ((RevitApi.CurveArray) this.InternalObject).get_Item(index).Wrap<ICurve>();
        }
    }
}

#endregion
