using System.Threading;
using System.Windows.Input;
using System.Windows.Media;

namespace BriraLin.RAC.UserInterfaces.Common
{
    public static partial class UISetting
    {
        private static int progressLoading;

        /// <summary>
        /// Whether this installation is activated; the activation code sets it. It starts false,
        /// so the cost-program tools stay off until activation succeeds.
        /// </summary>
        public static bool Activate { get; set; }

        /// <summary>
        /// Whether the activation granted a dated trial; set by the activation code, false until
        /// then.
        /// </summary>
        public static bool IsDateActivatedTrial { get; set; }

        /// <summary>
        /// Whether trial mode is switched on; set by the activation code, false until then.
        /// </summary>
        public static bool IsTrailModeOn { get; set; }

        /// <summary>
        /// Counts the long operations running; while any runs the cursor shows the wait state.
        /// Each call must be matched by DecreaseProgressLoading.
        /// </summary>
        public static void IncreaseProgressLoading()
        {
            if (Interlocked.Increment(ref progressLoading) == 1)
            {
                Mouse.OverrideCursor = Cursors.Wait;
            }
        }

        public static void DecreaseProgressLoading()
        {
            if (Interlocked.Decrement(ref progressLoading) <= 0)
            {
                progressLoading = 0;
                Mouse.OverrideCursor = null;
            }
        }

        private static ImageSource GetImageSource(string path)
        {
            return path.CreateBitmapIcon();
        }
    }
}
