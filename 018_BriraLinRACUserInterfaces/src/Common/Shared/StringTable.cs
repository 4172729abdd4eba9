using System.IO;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// The plain named strings the screens use: component class and direction names of the method tree,
    /// folders and files of the method database, window titles.
    /// </summary>
    public static class StringTable
    {
        public const string Valve = "阀门";
        public const string Fitting = "管件";
        public const string Damper = "风阀";
        public const string CableTray = "桥架";
        public const string ConduitFitting = "线管配件";
        public const string Conduit = "线管";
        public const string Fabrication = "预制构件";
        public const string CableTrayConduit = "桥架配件";

        public const string Horizon = "水平";
        public const string Vertical = "竖直";

        public const string Pipe = "管道";
        public const string PipeVerticalDirection = "(竖直)";
        public const string PipeHorizontalDirection = "(水平)";
        public const string PipeSlopeDirection = "(坡度)";
        public const string Pipe15Direction = "(15°)";
        public const string Pipe30Direction = "(30°)";
        public const string Pipe45Direction = "(45°)";
        public const string Pipe60Direction = "(60°)";
        public const string Pipe75Direction = "(75°)";
        public const string Pipe90Direction = "(90°)";
        public const string Pipe105Direction = "(105°)";
        public const string Pipe120Direction = "(120°)";
        public const string Pipe135Direction = "(135°)";
        public const string Pipe150Direction = "(150°)";
        public const string Pipe165Direction = "(165°)";
        public const string PipeOtherDirection = "其他角度管道";

        /// <summary>
        /// The property types (属性类型) a method template can be kept under: the second-level nodes of the
        /// method tree.
        /// </summary>
        public static readonly string SxlxList = string.Join(",", new[]
        {
            Horizon, Vertical,
            Pipe + PipeVerticalDirection, Pipe + PipeHorizontalDirection, Pipe + PipeSlopeDirection,
            Pipe + Pipe15Direction, Pipe + Pipe30Direction, Pipe + Pipe45Direction, Pipe + Pipe60Direction,
            Pipe + Pipe75Direction, Pipe + Pipe90Direction, Pipe + Pipe105Direction, Pipe + Pipe120Direction,
            Pipe + Pipe135Direction, Pipe + Pipe150Direction, Pipe + Pipe165Direction, PipeOtherDirection
        });

        /// <summary>
        /// The folder (under the user folder) of the saved method databases.
        /// </summary>
        public const string DataBaseFolder = "Method";

        public const string VRHasSaveUpadateModelFile = DataBaseFolder;

        /// <summary>
        /// {0}: the user folder, {1}: the method database folder.
        /// </summary>
        public static readonly string MethodDbFilePath = Path.Combine("{0}", "{1}");

        public const string MethodDbFileSuffix = "_Method.mdb";

        public const string MethodImportWindowStr = "做法导入";
        public const string MethodExportWindowStr = "做法导出";

        /// <summary>The Boolean-failure count: {0} is the number of components whose solids failed.</summary>
        public const string ThereAreTroubleCastingForPreffedElements = "上次计算中有{0}个构件的实体布尔运算失败。";
    }
}
