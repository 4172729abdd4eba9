/*
 * Shows a note text in a window. MEF makes a new instance for each import because the part is
 * NonShared. Callers may set the title, then fill NoteText either from a string with SetText or
 * from a file with SetTextSource, and the OK button closes the window.
 */
using System.ComponentModel.Composition;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.Common.CommonWindows
{
    /// <summary>
    /// NoteWindow.xaml 的交互逻辑
    /// </summary>
    [Export()]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class NoteWindow : BimWindowBase
    {

        public NoteWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 从文件中将信息输入txt
        /// 因为在这里要附加读取文件操作，所以尽量少调用此方法，尽量少调用
        /// </summary>
        /// <param name="noteFilePath"></param>
        /// <returns></returns>
        public bool SetTextSource(string noteFilePath)
        {
            // A missing path shows a WinForms message box and returns false, leaving any existing
            // text in place.
            if (!System.IO.File.Exists(noteFilePath))
            {
                System.Windows.Forms.MessageBox.Show("提示文件未找到：" + noteFilePath);
                return false;
            }

            // Encoding.Unicode decodes the file as UTF-16 little-endian, so a file saved in
            // another encoding shows garbled text.
            string txt = System.IO.File.ReadAllText(noteFilePath, System.Text.Encoding.Unicode);

            NoteText.Text = txt;
            return true;
        }

        /// <summary>
        /// 此处传递需要显示的string
        /// </summary>
        /// <param name="text"></param>
        public void SetText(string text)
        {
            NoteText.Text = text;
        }

        public void SetTitle(string title)
        {
            this.Title = title;
        }

        private void OK_btn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
