/*
 * Presents a Revit IntersectionResultArray as an enumerable, indexable collection of
 * IIntersectionResult. Every member goes through the results property, which rebuilds the wrapped
 * list from the Revit array on each access.
 */
using System.Collections;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    public class IntersectionResultArray : APIObject, IIntersectionResultArray, IEnumerable
    {
        /// <summary>
        /// Every member reads the Revit array's results through this list, wrapped in its order.
        /// </summary>
        private IList<IIntersectionResult> results
        {
            get
            {
                var wrapped = new List<IIntersectionResult>();
                // When ctx is not a Revit IntersectionResultArray, the list comes back empty, so
                // Size is 0 and IsEmpty is true.
                if (RvtIntersectionResultArray != null)
                {
                    foreach (Autodesk.Revit.DB.IntersectionResult result in RvtIntersectionResultArray)
                    {
                        wrapped.Add(new IntersectionResult(result));
                    }
                }
                return wrapped;
            }
        }

        public new Autodesk.Revit.DB.IntersectionResultArray RvtIntersectionResultArray
        {
            get { return ctx as Autodesk.Revit.DB.IntersectionResultArray; }
        }

        public IEnumerator GetEnumerator()
        {
            // This enumerates a fresh list, so two enumerations yield different wrapper objects
            // for the same result.
            return results.GetEnumerator();
        }

        public bool IsEmpty
        {
            get { return results.Count == 0; }
        }

        public int Size
        {
            get { return results.Count; }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException unless 0 &lt;= index &lt; Size.
        /// </summary>
        public IIntersectionResult get_Item(int index)
        {
            // Each call rewraps the whole array, so a loop from 0 to Size over an array of n
            // results builds n times n wrappers.
            return results[index];
        }
    }
}
