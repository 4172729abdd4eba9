/*
 * Declares a transform with an origin and three basis vectors, which are reachable by name through
 * BasisX, BasisY and BasisZ or by int index through get_Basis and set_Basis. Inverse, Multiply,
 * ScaleBasis and ScaleBasisAndOrigin each return an ITransform, so calls can be chained.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ITransform : IAPIObject, IDisposable
	{ 
		bool AlmostEqual(ITransform other);
		XYZ get_Basis(int basisIndex);
		bool HasReflection { get; }
		ITransform Inverse { get; }
		bool IsConformal { get; }
		bool IsIdentity { get; }
		bool IsTranslation { get; }
		XYZ Origin { get; set; }
		ITransform Multiply(ITransform other);
		XYZ OfPoint(XYZ point);
		XYZ OfVector(XYZ vector);
		ITransform ScaleBasis(double scale);
		ITransform ScaleBasisAndOrigin(double scale);
		void set_Basis(int basisIndex, XYZ basis);
		double Scale { get;} 
		XYZ BasisX { get; set; }
		XYZ BasisY { get; set; }
		XYZ BasisZ { get; set; }
		double Determinant { get; }
	}
}
