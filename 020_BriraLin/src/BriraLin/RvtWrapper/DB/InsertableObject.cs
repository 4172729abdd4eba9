/*
 * Wraps a Revit InsertableObject on top of the ElementType wrapper.
 */
using Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.DB
{
    public class InsertableObject : ElementType
    {
        public InsertableObject(Autodesk.Revit.DB.InsertableObject insertableObject)
            : base(insertableObject)
        {
        }

        protected InsertableObject()
        {
        }

        public new Autodesk.Revit.DB.InsertableObject RvtInsertableObject
        {
            // The as cast returns null when ctx holds any other Revit type.
            get { return ctx as Autodesk.Revit.DB.InsertableObject; }
        }
    }
}
