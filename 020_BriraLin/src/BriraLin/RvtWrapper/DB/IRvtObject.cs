/*
 * Generic base class whose write-only RvtObject property passes each assigned value to the
 * subclass's SetRvtObject override.
 */
using Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.DB
{
    public abstract class IRvtObject<T>
    {
        protected IRvtObject()
        {
        }

        internal abstract void SetRvtObject(T context);

        internal T RvtObject
        {
            set { SetRvtObject(value); }
        }
    }
}
