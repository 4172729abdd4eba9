namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.Services
{
    /// <summary>
    /// The limits the storey rows are checked against, in metres: a storey's elevations and height
    /// stay within 250 m and a height is at least 0.001 m; no storey's bottom lies below the base
    /// (DingCengJuLi, the project's base storey bottom, which the storey screen sets when it reads the
    /// storeys).
    /// </summary>
    public class ProjectInfo
    {
        private static readonly ProjectInfo instance = new ProjectInfo();

        public static ProjectInfo GetInstance()
        {
            return instance;
        }

        private ProjectInfo()
        {
            MaxAllowHeight = 250;
            MinAllowHeight = 0.001;
            DingCengJuLi = -250;
        }

        /// <summary>
        /// 允许的最大标高/层高
        /// </summary>
        public double MaxAllowHeight { get; set; }

        /// <summary>
        /// 允许的最小层高
        /// </summary>
        public double MinAllowHeight { get; set; }

        /// <summary>
        /// 基准层底标高
        /// </summary>
        public double DingCengJuLi { get; set; }
    }
}
