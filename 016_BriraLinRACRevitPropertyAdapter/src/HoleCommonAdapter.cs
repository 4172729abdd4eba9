/*
 * Reads vertical measurements of a hosted hole: top and bottom Z from the hole's own bounding box,
 * the elevation of its host's level, and a thickness taken from the host. Each protected helper
 * first resolves the host through GetHostElement, and a missing host, or a host that points back
 * to the element, makes the result 0. Thickness branches on the host's category: generic-model
 * hosts read a chain of type parameters, walls sum their compound-structure layer widths, and
 * other categories give 0.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using System.Linq;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>
    /// 门窗洞口和常规模型洞口适配器
    /// </summary>
    public abstract partial class HoleCommonAdapter : BasePropAdapter
    {
        /// <summary>
        /// 获取洞口的顶高程
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        protected double GetHoleTopHeight(IElement f)
        {
            // The height is measured on the hole itself, but only when it has a host; an element with
            // no host, or a host that is the element itself, gives 0.
            var element = GetHostElement(f);

            // 通用
            if (element != null)
            {
                // The host only gates the result. The Z comes from the hole's own box, fetched
                // without a view, and a null box gives 0.
                var box = f.get_BoundingBox(null);
                if (box == null)
                {
                    return 0;
                }

                return box.Max.Z;
            }

            return 0;
        }

        /// <summary>
        /// 获取洞口的顶层标高
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        protected double GetHoleTopLevel(IElement f)
        {
            // The level is the host's, not the hole's. If the host's LevelId does not resolve to
            // an ILevel, the result is 0.
            var element = GetHostElement(f);

            // 通用
            if (element != null)
            {
                var level = element.Document.GetElementById(element.LevelId) as ILevel;
                return level == null ? 0 : level.Elevation;
            }

            return 0;
        }

        /// <summary>
        /// 获取洞口的底部高程
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        protected double GetHoleBottomHeight(IElement f)
        {
            var element = GetHostElement(f);

            // 通用
            if (element != null)
            {
                var box = f.get_BoundingBox(null);
                if (box == null)
                {
                    return 0;
                }

                return box.Min.Z;
            }

            return 0;
        }

        /// <summary>
        /// 获取洞口的底层标高
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        protected double GetHoleBottomLevel(IElement f)
        {
            var element = GetHostElement(f);

            // 通用
            if (element != null)
            {
                // This is the same lookup as GetHoleTopLevel, so for a given hole both methods
                // return the same elevation.
                var level = element.Document.GetElementById(element.LevelId) as ILevel;
                return level == null ? 0 : level.Elevation;
            }

            return 0;
        }

        /// <summary>
        /// Only family instances can have a host here. Any other element fails the cast and yields
        /// null, as does a family instance with no Host.
        /// </summary>
        private IElement GetHostElement(IElement f)
        {
            // 获取依附构件
            var hostInfo = (f as IFamilyInstance)?.Host;

            if (hostInfo != null)
            {
                // 屏蔽掉自身的判断
                if (hostInfo.Id == f.Id)
                {
                    // A host whose id equals the element's own id is treated as no host, so
                    // callers return 0.
                    return null;
                }

                var host = f.Document.GetElementById(hostInfo.Id);

                return host;
            }
            else
            {
                return null;
            }
        }


        protected double GetHoleThickness(IElement f)
        {
            IElement element = GetHostElement(f);
            // With no host, the nullable category stays null, matches neither branch, and the
            // method returns 0.
            BuiltInCategory? value = element?.Category.BuiltInCategory;

            // 通用
            if (value == BuiltInCategory.OST_GenericModel)
            {
                return GetTypeThickness(f);
            }

            // 墙
            if (value == BuiltInCategory.OST_Walls)
            {
                // Walls take their thickness from the wall type's compound structure, not from a
                // parameter.
                return GetCompoundStructureThickness(((IWall)element).WallType.GetCompoundStructure());
            }

            return 0;
        }

        /// <summary>
        /// 获取洞口的厚度
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        private double GetTypeThickness(IElement f)
        {
            IElement element = GetHostElement(f);

            if (element != null)
            {
                // The type is read from the host. Each ?? step falls through only when a parameter
                // is missing, not when its value is 0, so a depth of 0 returns 0 even if a wall
                // width exists. The last fallback is read from the host instance rather than its
                // type.
                IElementType elementType = element.Document.GetElementById(element.GetTypeId()) as IElementType;

                //洞口的厚度：优先级：[深度]=>[墙宽]=>[宽度]=>[厚度]
                return elementType?.get_Parameter(BuiltInParameter.SYMBOL_DEPTH_PARAM)?.AsDouble() ?? elementType?.get_Parameter(BuiltInParameter.WALL_ATTR_WIDTH_PARAM)?.AsDouble() ??
                    elementType?.get_Parameter(BuiltInParameter.WINDOW_WIDTH)?.AsDouble() ?? element.get_Parameter(BuiltInParameter.FAMILY_THICKNESS_PROPERTY)?.AsDouble() ?? 0;
            }
            else
            {
                return 0;
            }
        }

        private double GetCompoundStructureThickness(ICompoundStructure cs)
        {
            if (cs != null && cs.LayerCount > 0)
            {
                // Example: layers of 0.02, 0.2 and 0.02 sum to 0.24. A null structure or one with
                // no layers gives 0.
                return cs.GetLayers().Sum(o => o.Width);
            }

            return 0;
        }
    }
}
