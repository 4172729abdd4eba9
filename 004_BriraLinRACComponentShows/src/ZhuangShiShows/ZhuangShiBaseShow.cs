/*
 * Base for decoration shows that become free-form elements. A ModelArea polygon is checked, built
 * into a closed curve loop, oriented to the extrusion direction and extruded into a solid. That
 * solid is then created as an element in a document, which is the document set explicitly or else
 * the imported model manager's current document.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;
using RAC.Model.Custom;

namespace BriraLin.RAC.ComponentShows.ZhuangShiShows
{
    /// <summary>
    /// 装修构件表现基类：把装修区域拉伸成实体，作为自由形体图元画到文档中。
    /// </summary>
    public abstract class ZhuangShiBaseShow : BaseComponentShow
    {
        private IDocument m_document;

        [Import(AllowDefault = true)]
        protected IRevitModelManager RevitModelManager { get; set; }

        /// <summary>
        /// 画入的文档：设定的文档，否则为当前模型的文档。
        /// </summary>
        public IDocument DocumentWrapper
        {
            // A document that has been set wins; with none set and no model manager imported, the
            // getter returns null.
            get { return m_document ?? (RevitModelManager == null ? null : RevitModelManager.Document); }
            set { m_document = value; }
        }

        /// <summary>
        /// 把区域多边形沿区域方向拉伸区域厚度，画成自由形体图元；区域不足三点或厚度为零时为null。
        /// </summary>
        protected IElement ControlDimensionWhenExtrude(ModelInstance instance, IDocument document, ModelArea area)
        {
            // Fewer than three points cannot bound an area, and a thickness of zero or less gives
            // no layer, so both cases return null before any geometry is made.
            if (area == null || area.Points == null || area.Points.Count < 3 || area.Thickness <= 0.0)
            {
                return null;
            }
            // The direction is normalized before it is passed to CreatePrism.
            var solid = CreatePrism(area.Points, area.Direction.Normalize(), area.Thickness);
            return CreateElement(document, solid);
        }

        /// <summary>
        /// 多边形沿 direction 拉伸 height 的实体（多边形绕拉伸方向逆时针）。
        /// </summary>
        protected ISolid CreatePrism(IList<XYZ> points, XYZ direction, double height)
        {
            var curves = new List<ICurve>();
            for (var i = 0; i < points.Count; i++)
            {
                // The modulo adds the closing edge from the last point back to the first, so the
                // loop is closed.
                curves.Add(CreationApplication.NewLineBound(points[i], points[(i + 1) % points.Count]));
            }
            var loop = CreationApplication.NewCurveLoop(curves);
            // Flipping reverses the loop, so every loop reaches CreateExtrusionGeometry
            // counterclockwise about direction, whichever way the points were listed.
            if (!loop.IsCounterclockwise(direction))
            {
                loop.Flip();
            }
            return GeometryCreationUtilities.CreateExtrusionGeometry(new List<ICurveLoop> { loop }, direction, height);
        }

        /// <summary>
        /// 把实体画成文档中的自由形体图元。
        /// </summary>
        protected IElement CreateElement(IDocument document, ISolid solid)
        {
            // A null solid gives a null element without calling Create.
            return solid == null ? null : CreationApplication.Create(document, solid);
        }
    }
}
