using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Collections;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// Keeps a wrapped copy of the curves taken at construction and extended by Append, while Size
    /// and IsEmpty go straight to the Revit array.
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
            // Filled here, then extended by Append so GetItem and the enumerator match Size.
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
            _objects.Add(item);
        }

        public ICurve GetItem(int index)
        {
            // Indexes the wrapped copy, not the Revit array.
            return _objects[index];
        }
    }
}
