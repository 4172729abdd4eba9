/*
 * Wraps a Revit graphics style as an Element that implements IGraphicsStyle, and reads its
 * category and style type from the underlying Revit object each time they are requested.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    #region Class GraphicsStyle implementation

    [TypeMatcher(typeof(Autodesk.Revit.DB.GraphicsStyle), typeof(Core.DB.IGraphicsStyle), typeof(GraphicsStyle))]
    internal class GraphicsStyle: Element,
        Core.DB.IGraphicsStyle
    {
        #region Construction

        /// <summary>
        /// .ctor
        /// </summary>
        public GraphicsStyle(Autodesk.Revit.DB.GraphicsStyle graphicsStyle) : base(graphicsStyle) { }

        #endregion
        
        #region Interface IGraphicsStyle implementation

        /// <summary>
        /// Get the graphics styles category
        /// </summary>
        public ICategory GraphicsStyleCategory 
        {
            // A new Category wrapper is built on each read, so two reads return different wrapper
            // objects.
            get { return new Category(RvtGraphicsStyle.GraphicsStyleCategory); }
        }

        /// <summary>
        /// Gets the GraphicsStyleType enum value that corresponds to this GraphicsStyle.
        /// </summary>
        public GraphicsStyleType GraphicsStyleType
        {
            // The cast converts Revit's enum to the wrapper enum by numeric value.
            get { return (BriraLin.RvtWrapper.Core.DB.GraphicsStyleType)RvtGraphicsStyle.GraphicsStyleType; }
        }
        #endregion

        #region Private properties

        /// <summary>
        /// Casts the element held by the Element base, which the constructor sets from a Revit
        /// GraphicsStyle.
        /// </summary>
        internal Autodesk.Revit.DB.GraphicsStyle RvtGraphicsStyle { get { return (Autodesk.Revit.DB.GraphicsStyle) RvtElement; } }

        #endregion
    }
    #endregion
}
