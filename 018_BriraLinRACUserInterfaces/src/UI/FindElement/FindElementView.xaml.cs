namespace BriraLin.RAC.UserInterfaces.UI.FindElement
{
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Controls;
    using BriraLin.RAC.UserInterfaces.Common;
    using Microsoft.Practices.Prism.Commands;

    /// <summary>
    ///  查找构件页面。
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FindElementView : BimWindowBase
    {
        #region Fields

        /// <summary>
        /// Set when either button closes the window, so a close from the title bar or system menu
        /// can be told apart from a button close.
        /// </summary>
        private bool isCloseByClick = false;

        #endregion

        /// <summary>
        /// A tool window of fixed size: no maximise or minimise buttons, leaving only the field
        /// and button layout.
        /// </summary>
        public FindElementView()
        {
            this.InitializeComponent();
            this.WindowStyle = WindowStyle.ToolWindow;
            this.ResizeMode = ResizeMode.NoResize;
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.isCloseByClick = true;
            this.Close();
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // OK and Cancel both only close the window; the public text boxes are left for the
            // caller to read afterwards.
            this.isCloseByClick = true;
            this.Close();
        }
    }
}
