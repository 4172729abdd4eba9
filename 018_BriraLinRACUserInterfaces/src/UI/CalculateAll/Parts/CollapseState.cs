using System;

namespace BriraLin.RAC.Core.Common
{
    /// <summary>
    /// The statistics' show-grid check, which the calculate-all dialog's component tree follows.
    /// </summary>
    public static class CollapseState
    {
        public static event Action<bool> OnStatisticsShowGridCheckedHandle;

        /// <summary>
        /// The show-grid check changed.
        /// </summary>
        public static void StatisticsShowGridChecked(bool showGrid)
        {
            var handle = OnStatisticsShowGridCheckedHandle;
            if (handle != null)
            {
                handle(showGrid);
            }
        }
    }
}
