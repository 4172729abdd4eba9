/*
 * Holds the Chinese message texts of the conversion screens as constants: two captions (warning
 * and prompt), plus messages about renaming, duplicating and deleting plans and about no project
 * being open.
 */
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.Resources
{
    /// <summary>
    /// The texts of the conversion screens.
    /// </summary>
    public static class ComponentConvertReource
    {
        public const string Warning = "警告";
        public const string Message = "提示";
        public const string Message_InvalidRenamePlan = "：无法重命名，请先选择方案。";
        public const string Message_ExistRenamePlan = "已有同名方案，无法重命名。";
        public const string Message_ExistDuplicatePlan = "已有同名方案，无法生成副本。";
        public const string Title_DeletePlan = "确定删除所选方案？";
        public const string Warning_DestoryDocument = "请先打开工程。";
    }
}
