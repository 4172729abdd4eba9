/*
 * Adapts an enumerator over Revit items into one over wrapper interfaces. Moving, resetting and
 * disposing go straight to the Revit enumerator, and only reading Current turns the current Revit
 * item into a wrapper.
 */
using System.Collections;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.DB
{
    #region Class EnumeratorWapper implementation

    internal class EnumeratorWapper<BInterface, BImpl, AutodeskItem> : IEnumerator<BInterface>
        where BImpl: IRvtObject<AutodeskItem>, BInterface, new()
    {
        #region Internal Properties

        internal IEnumerator<AutodeskItem> RvtEnumerator;

        #endregion

        #region Internal constructor

        internal EnumeratorWapper(IEnumerator<AutodeskItem> rvtEnumerator)
        {
            RvtEnumerator = rvtEnumerator;
        }

        #endregion

        #region Class implementation

        public void Dispose()
        {
            RvtEnumerator.Dispose();
        }

        public bool MoveNext()
        {
            return RvtEnumerator.MoveNext();
        }

        public void Reset()
        {
            RvtEnumerator.Reset();
        }

        #endregion

        #region Properties implementation

        public virtual BInterface Current
        {
            get { 
                // Each read builds a new BImpl through its parameterless constructor and gives it
                // the current Revit item, so two reads at the same position return two distinct
                // wrappers over the same item.
                var result = new BImpl();
                result.RvtObject = RvtEnumerator.Current;
                return result; 
            }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        } 

        #endregion
    }
    #endregion
}
