/*
 * Builds Revit element filters for three category groups once, in the static constructor: a fixed
 * list of model categories, a fixed list of annotation and tag categories, and the analytical
 * nodes and links categories. Each category gets its own ElementCategoryFilter. Each group's
 * filters are then joined into one LogicalOrFilter that passes an element belonging to any
 * category in the group. The public filter properties have private setters and are assigned only
 * by the static constructor, so callers read ready-made filters and never rebuild them.
 * CommandTypeEventArgs is a separate event payload carrying a list-refresh flag and the Revit
 * UIApplication.
 */
#region using
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
#endregion
namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models
{
    // The project's own namespace BriraLin.RAC.UserInterfaces.ElementFilter hides the Revit type of that name here.
    using ElementFilter = Autodesk.Revit.DB.ElementFilter;
    /// <summary>
    /// Being static with a static constructor, the class builds all its filters before any member
    /// is first read; if that constructor throws, every later access to the class fails with a
    /// TypeInitializationException.
    /// </summary>
    public static class CategoryInfo
    {
        #region methods
        /// <summary>
        /// 按是否模型Category列表
        /// </summary>
        private static IList<BuiltInCategory> Model { get; set; }
        #region 模型类别过滤条件
        /// <summary>
        /// 模型类别过滤条件
        /// 类别类型 - 类别过滤条件 
        /// </summary>
        public static IDictionary<BuiltInCategory, ElementCategoryFilter> ModelCategoryFilters { get; private set; }
        /// <summary>
        /// 模型类别过滤条件（合并至一个针对与类别过滤条件）
        /// </summary>
        public static LogicalOrFilter ModelCategoriesFilter { get; private set; }
        #endregion
        /// <summary>
        /// 按是否注释Category列表
        /// </summary>
        private static IList<BuiltInCategory> Annotation { get; set; }

        #region 注释类别过滤条件
        /// <summary>
        /// 注释类别过滤条件
        /// 类别类型 - 类别过滤条件 
        /// </summary>
        public static IDictionary<BuiltInCategory, ElementCategoryFilter> AnnotationCategoryFilters { get; private set; }
        /// <summary>
        /// 注释类别过滤条件（合并至一个针对与类别过滤条件）
        /// </summary>
        public static LogicalOrFilter AnnotationCategoriesFilter { get; private set; }
        #endregion

        #region 分析模型类别过滤条件
        /// <summary>
        /// 分析模型类别过滤条件
        /// </summary>
        public static IList<ElementFilter> AnalyticalModelCategoryFilters { get; private set; }
        /// <summary>
        /// 分析模型类别过滤条件（合并至一个针对与类别过滤条件）
        /// </summary>
        public static LogicalOrFilter AnalyticalModelCategoriesFilter { get; private set; }
        #endregion

        /// <summary>
        /// 静态CategoryInfo构造函数
        /// </summary>
        static CategoryInfo()
        {
            // Every entry here must be unique, because the filter dictionary below is filled with
            // Add, which throws on a repeated key and would abort the static constructor. The list
            // is private and only seeds ModelCategoryFilters.
            Model = new List<BuiltInCategory>()
                  {
                      BuiltInCategory.OST_Stairs,//楼梯
                      BuiltInCategory.OST_StairsRailing,//楼梯/坡道栏杆
                      BuiltInCategory.OST_RailingTopRail,//栏杆扶手杆件
                      BuiltInCategory.OST_RailingRailPathExtension,//栏杆扶手底部延伸
                      BuiltInCategory.OST_RailingHandRail,//栏杆扶手扶手
                      BuiltInCategory.OST_RailingSupport,//栏杆扶手支座
                      BuiltInCategory.OST_StairsRailBaluster,//栏杆扶手栏杆
                      BuiltInCategory.OST_StairsTread,//楼梯透视图踏板
                      BuiltInCategory.OST_StairsLandingSubComponent,//楼梯透视图中间平台区域
                      BuiltInCategory.OST_StairsRisers,//楼梯透视图立板
                      BuiltInCategory.OST_StairsRuns,//楼梯透视图楼梯段

                      BuiltInCategory.OST_Ceilings,//天花板
                      BuiltInCategory.OST_MEPSpaces,//机械空间
                      BuiltInCategory.OST_Rebar,//结构钢筋
                      BuiltInCategory.OST_AreaRein,//结构面钢筋
                      BuiltInCategory.OST_PathRein,//路径钢筋
                      BuiltInCategory.OST_FabricAreas,//钢筋网片区域
                      BuiltInCategory.OST_FabricReinforcement,//钢筋网片

                      BuiltInCategory.OST_PipeCurves,//管道
                      BuiltInCategory.OST_FlexPipeCurves,//软管
                      BuiltInCategory.OST_FlexDuctCurves,//软风管
                      BuiltInCategory.OST_PipeFitting,//管件
                      BuiltInCategory.OST_FabricationHangers,//构件吊架
                      BuiltInCategory.OST_Conduit,//电线管
                      BuiltInCategory.OST_ConduitFitting,//电线管配件
                      BuiltInCategory.OST_CableTray,//线缆桥架
                      BuiltInCategory.OST_CableTrayFitting,//线缆桥架配件
                      BuiltInCategory.OST_FabricationPipework,//预制管道
                      BuiltInCategory.OST_FabricationDuctwork,//预制风管
                  };

            // Unlike the model list, entries repeat across regions (for example
            // OST_DetailComponentTags, OST_AreaRein_Tags and OST_RebarTags each appear twice).
            // This is tolerated because the dictionary below is filled by indexer assignment, so a
            // repeated category just replaces its earlier filter and each category ends up with
            // exactly one.
            Annotation = new List<BuiltInCategory>()
                 {
                     #region  注释类别
                     BuiltInCategory.OST_BarExcavationAnnotation,
                     BuiltInCategory.OST_BarLengthAnnotation,
                     BuiltInCategory.OST_BarLengthAnnotationBox,
                     BuiltInCategory.OST_BarLengthAnnotationRows,
                     BuiltInCategory.OST_BarListLabel,
                     BuiltInCategory.OST_BarPositionLabel,
                     BuiltInCategory.OST_BarRemovalAnnotation,
                     BuiltInCategory.OST_BarRemovalIndicator,
                     BuiltInCategory.OST_BarRemovalIndicatorAdaptive,
                     BuiltInCategory.OST_BarShapeLabel,
                     BuiltInCategory.OST_BarTagComments,
                     BuiltInCategory.OST_BarTagCommentsAdaptive,
                     BuiltInCategory.OST_BarTagDefault,
                     BuiltInCategory.OST_BarTagDefaultAdaptive,
                     BuiltInCategory.OST_DetailComponentTags,
                     BuiltInCategory.OST_DetailComponentTags_Adaptive,
                     #endregion

                     #region  建筑标记
                     BuiltInCategory.OST_AdaptivePointTags,
                     BuiltInCategory.OST_AreaRein_Tags,
                     BuiltInCategory.OST_AreaTags,
                     BuiltInCategory.OST_AreaTagsAlwaysVertical,
                     BuiltInCategory.OST_AreaTagsRotated,
                     BuiltInCategory.OST_AssemblyTags,
                     BuiltInCategory.OST_ContextualTags,
                     BuiltInCategory.OST_DetailComponentTags,
                     BuiltInCategory.OST_DetailComponentTags_Adaptive,
                     BuiltInCategory.OST_DoorTags,
                     BuiltInCategory.OST_EdgeTags,
                     BuiltInCategory.OST_FabricAreaTags,
                     BuiltInCategory.OST_FabricReinforcementTags,
                     BuiltInCategory.OST_FabricationHangerTags,
                     BuiltInCategory.OST_FabricationPartTags,
                     BuiltInCategory.OST_GenericAnnotation,
                     BuiltInCategory.OST_GenericModelTags,
                     BuiltInCategory.OST_GridTags,
                     BuiltInCategory.OST_IOSModelGroupTags,
                     BuiltInCategory.OST_KeynoteTags,
                     BuiltInCategory.OST_MassFaceTags,
                     BuiltInCategory.OST_MassTags,
                     BuiltInCategory.OST_MultiCategoryTags,
                     BuiltInCategory.OST_RailingTopRailTags,
                     BuiltInCategory.OST_RailingTags,
                     BuiltInCategory.OST_RebarTags,
                     BuiltInCategory.OST_RoofTags,
                     BuiltInCategory.OST_StairsTags,
                     BuiltInCategory.OST_RevisionCloudTags,
                     BuiltInCategory.OST_RoomTags,
                     BuiltInCategory.OST_RoomTagsAlwaysHorizontal,
                     BuiltInCategory.OST_RoomTagsRotated,
                     BuiltInCategory.OST_MEPSpaceTags,
                     BuiltInCategory.OST_SheetTags,
                     BuiltInCategory.OST_StructuralColumnTags,
                     BuiltInCategory.OST_StructuralFramingTags,
                     BuiltInCategory.OST_StructConnectionTags,
                     BuiltInCategory.OST_TitleBlockTags,
                     BuiltInCategory.OST_TopographyTags,
                     BuiltInCategory.OST_TrussTags,
                     BuiltInCategory.OST_VitalSignsTags,
                     BuiltInCategory.OST_WallTags,
                     BuiltInCategory.OST_WindowTags,
                     #endregion

                     #region 结构标记
                     BuiltInCategory.OST_AreaRein_Tags,
                     BuiltInCategory.OST_FabricAreaTags,
                     BuiltInCategory.OST_FabricReinforcementTags,
                     BuiltInCategory.OST_RebarTags,
                     BuiltInCategory.OST_StructConnectionTags,
                     #endregion

                     #region MEP标记
                     BuiltInCategory.OST_FabricationHangerTags,//构件吊架
                     BuiltInCategory.OST_FabricationPartTags,//制造部件
                     BuiltInCategory.OST_PipingSystemTags,//管道系统
                     BuiltInCategory.OST_DuctSystemTags,//风管系统
                     BuiltInCategory.OST_ConduitSystemTags,//导管系统
                     #endregion
                 };

            #region 模型类别
            // Keyed by category so a caller can pick a single category's filter, while the values
            // also feed the combined OR filter.
            ModelCategoryFilters = new Dictionary<BuiltInCategory, ElementCategoryFilter>();
            foreach (var model in Model)
            {
                // Add rather than the indexer: a duplicate in Model throws ArgumentException here
                // instead of being silently merged.
                ModelCategoryFilters.Add(model, new ElementCategoryFilter(model));
            }
            // LogicalOrFilter takes an IList<ElementFilter>, but the dictionary values are typed
            // as ElementCategoryFilter; because generic lists are invariant, the values are cast
            // one by one and copied into a new list. With the 29 model categories, the result
            // matches an element in any of those 29.
            ModelCategoriesFilter = new LogicalOrFilter(ModelCategoryFilters.Values.Cast<ElementFilter>().ToList());
            #endregion

            #region 注释类别
            AnnotationCategoryFilters = new Dictionary<BuiltInCategory, ElementCategoryFilter>();
            foreach (var annotation in Annotation)
            {
                // Indexer assignment overwrites instead of throwing, which absorbs the repeated
                // entries in Annotation; the dictionary therefore holds one filter per distinct
                // category, fewer than the list's length.
                AnnotationCategoryFilters[annotation] = new ElementCategoryFilter(annotation);
            }
            // Same cast-and-copy as for the model group; the OR filter is built from the
            // deduplicated values, so a repeated category adds no extra sub-filter.
            AnnotationCategoriesFilter = new LogicalOrFilter(AnnotationCategoryFilters.Values.Cast<ElementFilter>().ToList());
            #endregion

            #region 分析模型类别
            // Built directly as a list of the base ElementFilter type, so unlike the two
            // dictionary-based groups it can be passed to LogicalOrFilter without a cast, and it
            // carries no per-category key.
            AnalyticalModelCategoryFilters = new List<ElementFilter>();
            // Only two categories, analytical nodes and analytical links, are listed inline rather
            // than in a private field.
            foreach (var analyticalModel in new List<BuiltInCategory>() { BuiltInCategory.OST_AnalyticalNodes, BuiltInCategory.OST_AnalyticalLinks })
            {
                AnalyticalModelCategoryFilters.Add(new ElementCategoryFilter(analyticalModel));
            }
            AnalyticalModelCategoriesFilter = new LogicalOrFilter(AnalyticalModelCategoryFilters);
            #endregion
        }
        #endregion
    }

    /// <summary>
    /// Event data for a list command: IsRefreshList tells the handler whether the component list
    /// should be rebuilt, and Application hands it the Revit UIApplication to work against. Both
    /// are plain settable properties whose defaults are false and null.
    /// </summary>
    public class CommandTypeEventArgs : EventArgs
    {
        /// <summary>
        /// 获取或设置是否刷新列表
        /// </summary>
        public bool IsRefreshList { get; set; }

        public UIApplication Application { get; set; }
    }
}
