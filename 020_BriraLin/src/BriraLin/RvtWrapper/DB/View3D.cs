using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;


namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// Represents a 3-dimensional view, including camera and orientation views.
    /// </summary>
    [Mappings.WrapperMapping(typeof(global::Autodesk.Revit.DB.View3D), typeof(IView3D), typeof(View3D))]
    public class View3D : View, IView3D
    {
        public View3D(Autodesk.Revit.DB.View3D view3D)
            : base(view3D)
        {
        }

        protected View3D()
        {
        }

        #region Properties

        /// <summary>
        /// A reference to the parent Revit view object being wrapped
        /// </summary>
        public Autodesk.Revit.DB.View3D RvtView3D => (Autodesk.Revit.DB.View3D)RvtElement;

        #endregion
    }
}
