/*
 * Wraps a Revit model curve array as an enumerable collection of wrapped model curves. The Revit
 * array is held by the base object and read back through a cast. The count, the empty check and
 * enumeration all read the wrapper's own list, and Append adds only to that list, not to the Revit
 * array.
 */
using Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.DB
{
    using System.Collections;
    using System.Collections.Generic;
    using Core.DB;

    public class ModelCurveArray :
        APIObject,
        IModelCurveArray
    {
        public ModelCurveArray(Autodesk.Revit.DB.ModelCurveArray modelCurveArray)
            : base(modelCurveArray)
        {
        }

        protected ModelCurveArray()
        {
        }

        private readonly IList<IModelCurve> _list;

        /// <summary>
        /// Throws InvalidCastException if the base object was built from anything other than a
        /// Revit model curve array.
        /// </summary>
        public Autodesk.Revit.DB.ModelCurveArray RevitModelCurveArray
        {
            get { return (Autodesk.Revit.DB.ModelCurveArray)RevitAPIObject; }
        }

        public bool IsEmpty
        {
            get { return _list.Count == 0; }
        }

        public int Size
        {
            get { return _list.Count; }
        }

        public void Append(IModelCurve modelCurve)
        {
            _list.Add(modelCurve);
        }

        public IEnumerator<IModelCurve> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
