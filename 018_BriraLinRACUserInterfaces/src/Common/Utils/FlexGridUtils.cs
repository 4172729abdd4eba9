/*
 * Collapses or expands C1FlexGrid group rows by level. The caller keeps the working level in a ref
 * int, and each call raises it to at least the deepest group level present but never lowers it.
 */
namespace BriraLin.RAC.UserInterfaces.Common.Utils {
    using System.Linq;
    using C1.WPF.FlexGrid;

    public static class FlexGridUtils {
        /// <summary>
        /// Only groups whose level equals maxCollapse are collapsed. If maxCollapse is above every
        /// group level, nothing changes.
        /// </summary>
        public static void CollapseOneLevel(this C1FlexGrid grid, ref int maxCollapse) {
            var groupRows = grid.Rows.OfType<GroupRow>().ToList();
            if (groupRows.Count == 0) {
                return;
            }

            var level = groupRows.Max(gr => gr.Level);
            if (level > maxCollapse) {
                maxCollapse = level;
            }

            foreach (var grp in groupRows) {
                if (grp.Level == maxCollapse) {
                    grp.IsCollapsed = true;
                }
            }
        }

        /// <summary>
        /// With no group rows the level is left as it is, but ExpandToLevel still runs.
        /// </summary>
        public static void ExpandOneLevel(this C1FlexGrid grid, ref int maxExpand) {
            var groupRows = grid.Rows.OfType<GroupRow>().ToList();
            if (groupRows.Count > 0) {
                var level = groupRows.Max(gr => gr.Level);
                if (level > maxExpand) {
                    maxExpand = level;
                }
            }

            grid.ExpandToLevel(maxExpand);
        }

        public static void ExpandToLevel(this C1FlexGrid grid, int level) {
            foreach (var gr in grid.Rows) {
                var grp = gr as GroupRow;
                if (grp != null) {
                    // Groups below the given level open and the rest close: with level 2, levels 0
                    // and 1 are expanded and levels 2 and deeper are collapsed.
                    grp.IsCollapsed = grp.Level > level - 1;
                }
            }
        }
    }
}
