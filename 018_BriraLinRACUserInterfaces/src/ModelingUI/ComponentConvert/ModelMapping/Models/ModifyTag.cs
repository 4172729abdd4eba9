/*
 * Holds a default and a modified match value and reports whether they differ.
 */
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Models
{
    /// <summary>
    /// 构件图元参数更改类
    /// </summary>
    public class ModifyTag
    {
        private string defaultMatchValue;
        private string modifiedMatchValue;
        /// <summary>
        /// 默认匹配值
        /// </summary>
        public string DefaultMatchValue
        {
            get { return defaultMatchValue; }
            set { defaultMatchValue = value; }
        }

        /// <summary>
        /// 修改匹配值
        /// </summary>
        public string ModifiedMatchValue
        {
            get { return modifiedMatchValue; }
            set { modifiedMatchValue = value; }
        }

        /// <summary>
        /// 是否被修改标识
        /// </summary>
        public bool IsModify
        {
            get
            {
                // String == is ordinal and case-sensitive, so two nulls count as unmodified, while
                // null and an empty string count as modified.
                return !(DefaultMatchValue == ModifiedMatchValue);
            }
        }
    }
}
