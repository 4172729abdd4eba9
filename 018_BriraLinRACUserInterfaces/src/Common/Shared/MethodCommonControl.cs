using System;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.UserControls
{
    /// <summary>
    /// The method (做法) panel the method, table calculation and component list windows host: the
    /// mode it shows (bill or quota methods of the component types, the instances or their
    /// parameters), which the hosting window sets (Initialize, ChangeMode) and follows
    /// (ModeChanged).
    /// </summary>
    public class MethodCommonControl : UserControl
    {
        private readonly TextBlock header = new TextBlock();
        private ModeDefine mode;

        public MethodCommonControl()
        {
            Content = header;
            Show();
        }

        public ModeDefine Mode
        {
            get { return mode; }
        }

        public event EventHandler ModeChanged;

        public void Initialize(ModeDefine modeDefine)
        {
            ChangeMode(modeDefine);
        }

        public void ChangeMode(ModeDefine modeDefine)
        {
            if (mode == modeDefine) return;
            mode = modeDefine;
            Show();
            if (ModeChanged != null) ModeChanged(this, EventArgs.Empty);
        }

        private void Show()
        {
            switch (mode)
            {
                case ModeDefine.QdDefine: header.Text = "清单做法（构件定义）"; break;
                case ModeDefine.QdInstance: header.Text = "清单做法（构件实例）"; break;
                case ModeDefine.QdParam: header.Text = "清单做法（参数）"; break;
                case ModeDefine.DeDefine: header.Text = "定额做法（构件定义）"; break;
                case ModeDefine.DeInstance: header.Text = "定额做法（构件实例）"; break;
                case ModeDefine.EditModel: header.Text = "做法编辑"; break;
                default: header.Text = "定额做法（参数）"; break;
            }
        }
    }
}
