/*
 * Makes a date picker whose date text can't be typed into: once the template is applied, it finds
 * the first masked text box in its own visual tree and makes it read-only.
 */
using System.Windows.Media;
using C1.WPF.DateTimeEditors;
using C1.WPF;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow
{
    /// <summary>
    /// 自定义时间选择控件,不支持手动编辑时间
    /// </summary>
    public class UserDefinedDatePicker : C1DatePicker
    {
        /// <summary>
        /// 重写OnApplyTemplate()方法,设置控件遮罩之下的显示日期文本框属性为只读(即用户无法手动输入时间)
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The base call must come first, because the template's visual children, including the
            // masked text box, exist only after it has been applied.
            base.OnApplyTemplate();
            //找到遮罩之下显示日期的文本控件
            C1MaskedTextBox maskedText = FindVisualChild <C1MaskedTextBox>(this);
            //设置为只读,即不允许编辑时间
            maskedText.IsReadOnly = true;
        }

        /// <summary>
        /// 根据指定类型查找可视化树中符合条件的第一个元素
        /// </summary>
        /// <typeparam name="T">目标元素的类型</typeparam>
        /// <param name="visual">可视化树中的某个对象</param>
        /// <returns>可视化树中符合条件的第一个元素</returns>
        private T FindVisualChild<T>(Visual visual) where T : Visual
        {
            if (visual == null)
            {
                return null;
            }
            // The search is depth-first and pre-order: a node is tested before its children, and
            // the first match found is returned.
            T _target = visual as T;
            if (_target != null)
            {
                return _target;
            }
            var childrenCount = VisualTreeHelper.GetChildrenCount(visual);
            for (int i = 0; i < childrenCount; i++)
            {
                Visual child = VisualTreeHelper.GetChild(visual, i) as Visual;
                T targetChild = FindVisualChild<T>(child);
                if (targetChild != null)
                {
                    return targetChild;
                }
            }
            return null;
        }
    }
}
