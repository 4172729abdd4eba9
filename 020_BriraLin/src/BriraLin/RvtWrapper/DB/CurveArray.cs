using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Collections;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// Keeps a wrapped copy of the curves taken at construction, while Append, Size and IsEmpty go
    /// straight to the Revit array.
    /// </summary>
    internal class CurveArray : APIObject, ICurveArray
    {
        private readonly IList<ICurve> _objects;

        public Autodesk.Revit.DB.CurveArray RvtCurveArray
        {
            get
            {
                return RvtAPIObject as Autodesk.Revit.DB.CurveArray;
            }
        }

        public CurveArray(Autodesk.Revit.DB.CurveArray curveArray)
            : base(curveArray)
        {
            // Filled once here, so curves appended later show in Size but never in GetItem or the
            // enumerator.
            _objects = new List<ICurve>();
            foreach(Autodesk.Revit.DB.Curve c in RvtCurveArray)
            {
                 // Each curve is wrapped through the type matcher; a curve it cannot map as ICurve
                 // is stored as null.
                 _objects.Add(BimTypesAndRevitTypesMatcher.NewGeometryObject(c) as ICurve);
            }
        }
        public System.Collections.IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }

        public bool IsEmpty
        {
            get
            {
                return RvtCurveArray.IsEmpty;
            }
        }

        public int Size
        {
            get
            {
                return RvtCurveArray.Size;
            }
        }

        public void Append(ICurve item)
        {
            RvtCurveArray.Append((item as Curve).RvtCurve);
        }

        public ICurve GetItem(int index)
        {
            // Indexes the snapshot, not the Revit array, so an index valid for Size may still
            // throw after an Append.
            return _objects[index];
        }
    }
}
