/*
 * Static helpers for view work. They list plan views by name, merge or pad bounding boxes to size
 * a box around selected content, hide elements in a view, and find the member walls of a stacked
 * wall. The class keeps no state of its own apart from a public list of plan view types and a name
 * table. Each method works only on the document, view or boxes passed to it.
 */
using System;
using System.Collections.Generic;  // IList
using System.Linq;
using System.Windows;  // MessageBox
using System.Windows.Media.Media3D;
using Autodesk.Revit.DB;  // Element, FilledRegionType, Floor, Wall
using Autodesk.Revit.DB.ExtensibleStorage;  // Schema
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;  // PickedBox
using BriraLin.RvtWrapper;  // TransactionHandler
using BriraLin.RvtWrapper.View;  // ViewForm, ViewPlan
using BriraLin.Services;  // RacTreeNode
using BriraLin.Services.DTO;  // ComponentDTO
using BriraLin.Services.Enum;  // ComponentSchema
using BriraLin.Services.Request;  // FileRequest

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
    public static class ComponentTo3DViewHelper
    {
        #region Fields

        /// <summary>
        /// These are the view types treated as plans. GetAllPlanNames filters on this list, so
        /// adding a type here widens its result.
        /// </summary>
        public static IList<ViewType> ViewTypes = new List<ViewType>(){ViewType.FloorPlan,ViewType.AreaPlan,ViewType.EngineeringPlan};
        private static readonly IDictionary<ViewType, string> ViewNames = new Dictionary<ViewType, string>()
        {
            { ViewType.FloorPlan, "楼层平面" },
            { ViewType.AreaPlan, "标高" },
            { ViewType.EngineeringPlan, "结构平面" }
        };
        #endregion

        /// <summary>
        /// 获取当前所有可用楼层平面。
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static IDictionary<string, View> GetAllPlanNames(Document doc)
        {
            // Views without a level are skipped. When two views share a name, the first in view type order is kept.
            return (from View view in doc.CreateCollector().OfClass(typeof(View)).ToElements()
                    where ViewTypes.Contains(view.ViewType) && view.GenLevel != null
                    orderby view.ViewType
                    select view).GroupBy(p => p.Name).ToDictionary(g => g.Key, g => g.First());
        }

        /// <summary>
        /// 获取包围盒列表最大包围盒。
        /// </summary>
        public static BoundingBoxXYZ GetMaxBoundingBox(IEnumerable<BoundingBoxXYZ> list)
        {
            // Both corners stay null until the first non-null box is seen, so null boxes never
            // pull the result toward the origin.
            XYZ min = null;
            XYZ max = null;
            foreach (BoundingBoxXYZ box in list)
            {
                if (box == null)
                    continue;

                // Testing max alone is enough, because min and max are always assigned together.
                if (max == null)
                {
                    max = box.Max;
                    min = box.Min;
                    continue;
                }

                // Each axis keeps the larger max and the smaller min. For example, boxes
                // (0,0,0)-(2,2,2) and (1,-1,1)-(3,1,5) merge to (0,-1,0)-(3,2,5).
                max = new XYZ(Math.Max(box.Max.X, max.X), Math.Max(box.Max.Y, max.Y), Math.Max(box.Max.Z, max.Z));
                min = new XYZ(Math.Min(box.Min.X, min.X), Math.Min(box.Min.Y, min.Y), Math.Min(box.Min.Z, min.Z));
            }
            // An empty list, or one holding only null boxes, gives a zero-size box at the origin.
            return new BoundingBoxXYZ {Max = max ?? XYZ.Zero, Min = min ?? XYZ.Zero};
        }

        /// <summary>
        /// 根据当前选中的包围盒获取最大的需要显示的包围盒
        /// </summary>
        /// <param name="picked">选中的包围盒</param>
        /// <param name="maxX">x轴偏移量(默认为3000)</param>
        /// <param name="maxY">y轴偏移量(默认为2000)</param>
        /// <returns>需要显示的最大的需要显示的包围盒</returns>
        public static BoundingBoxXYZ GetMaxBoundingBox(PickedBox picked, double maxX = 3000, double maxY = 2000)
        {
            XYZ min = XYZ.Zero;
            XYZ max = XYZ.Zero;

            // Each side is padded outward by maxX on X, by maxY on Y and by a fixed 500 on Z, in
            // the units of the picked coordinates. With the defaults, a picked Max.X of 100
            // becomes 3100 and a Min.X of 0 becomes -3000.
            max = new XYZ(picked.Max.X + maxX, picked.Max.Y + maxY, picked.Max.Z + 500);
            min = new XYZ(picked.Min.X - maxX, picked.Min.Y - maxY, picked.Min.Z - 500);

            return new BoundingBoxXYZ { Max = max, Min = min };
        }

        /// <summary>
        /// 根据包围盒获取最大的需要显示的包围盒
        /// </summary>
        /// <param name="list">选中的包围盒</param>
        /// <param name="max">x轴偏移量+</param>
        /// <param name="min">x轴偏移量-</param>
        /// <param name="maxY">y轴偏移量+</param>
        /// <param name="minY">y轴偏移量-</param>
        /// <param name="view">当前正在操作的三维视图</param>
        /// <returns>需要显示的最大的需要显示的包围盒</returns>
        public static BoundingBoxXYZ GetMaxBoundingBox(IList<Element> list, double max, double min, double maxY, double minY, View view)
        {
            // The margin is half the crop box extent divided by the view scale. For example, a
            // crop width of 100 at scale 50 gives a margin of 1.
            var minX = (view.CropBox.Max.X - view.CropBox.Min.X)/2.0/view.Scale;
            var minY2 = (view.CropBox.Max.Y - view.CropBox.Min.Y) / 2.0 / view.Scale;
            // The starting box comes from the first element whose runtime type is exactly Floor.
            // First throws InvalidOperationException when there is no such element.
            var clone = list.First(p=>p.GetType().Equals(typeof(Floor))).GetBoundingBoxXYZ();
            // Elements are applied in list order. Each non-null element box may reset any side of
            // the working box, so a later element can overwrite a side set by an earlier one.
            foreach (var l in list)
            {
                var b = l.GetBoundingBoxXYZ();
                if (b != null && clone.Min.X + minX - b.Min.X < max)
                    clone.Min = new XYZ(b.Min.X - minX, clone.Min.Y, clone.Min.Z);
                if (b != null && clone.Max.X + minX - b.Max.X < max)
                    clone.Max = new XYZ(b.Max.X + minY2, clone.Max.Y, clone.Max.Z);
                if (b != null && clone.Min.Y + minY - b.Min.Y < max)
                    clone.Min = new XYZ(clone.Min.X, b.Min.Y - minY, clone.Min.Z);
                if (b != null && clone.Max.Y + minY - b.Max.Y < max)
                    clone.Max = new XYZ(clone.Max.X, b.Max.Y + minY, clone.Max.Z);
            }

            return clone;
        }

        /// <summary>
        /// 隐藏房间、草图、长期性构件等不需要显示的构件
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="box"></param>
        /// <param name="curView"></param>
        /// <param name="param"></param>
        /// <returns>被隐藏的构件Id集合</returns>
        public static IList<ElementId> HideSomeElements(Document doc, BoundingBoxXYZ box, View curView, IList<ElementId> param)
        {
            // Only elements whose type is exactly FilledRegionType are kept, and only the first
            // one is hidden later. When there are none, the region-hiding step is skipped.
            IList<Element> fs = doc.CreateCollector().OfClass(typeof(FilledRegionType)).
                ToElements().Where(p => p.GetType().Equals(typeof(FilledRegionType))).ToList();
            ElementId id = fs.Count != 0 ? fs[0].Id : null;
            // When param is given, the ids are appended to the caller's own list, so that list
            // grows and is also the value returned.
            var ids = param ?? new List<ElementId>();
            if (ids.Count != 0)
                curView.HideElements(ids);

            curView.UnHideOverlappedElements(box);
            
            ISet<ElementId> shows = curView.HideRemarkElements();
            
            if(id != null)
                curView.HideClassElements<FilledRegionType>(new List<ElementId> { id });

            // The ids reported by HideRemarkElements are added to the result. Because the result
            // is a list, an id can appear twice if it was also passed in.
            foreach (var s in shows)
            {
                ids.Add(s);
            }
         
            return ids;
        }

        /// <summary>
        /// 获取由叠层墙生成的墙ID
        /// </summary>
        /// <param name="wall"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static IList<ElementId> GetWallsByStackedWall(Wall wall, Document doc)
        {
            // Every wall in the document is collected, so the scan grows with the total wall count
            // and not with the size of the stacked wall.
            IList<Element> elements = doc.CreateCollector().OfClass(typeof(Wall)).ToElements();
            // Walls are matched by their stacked wall owner, so only the member walls of the given
            // stacked wall are returned.
            return elements.Where(element => ((Wall)element).StackedWallOwnerId == wall.Id)
                .Select(element => element.Id).ToList();
        }


    }
}
