namespace BriraLin.RAC.Core.SupportAreaSettings.Services
{
    /// <summary>
    /// Describes the storey type a mark (尺寸标注) introduces when no storey has it yet.
    /// </summary>
    public class SupportAreaSettingEngine
    {
        private static readonly SupportAreaSettingEngine instance = new SupportAreaSettingEngine();

        public static SupportAreaSettingEngine GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// The text a new mark's row shows: the storey type the mark names.
        /// </summary>
        public string GetLevelTypeByCounterMark(string mark)
        {
            return "新楼层类型：" + mark;
        }
    }
}
