using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands;
using BriraLin.RAC.UserInterfaces.UI.AutoMethod;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// The automatic method's window as the method commands use it: one window (its closing hides it)
    /// that gives the project's components the methods of the method standard and lists those left
    /// without one (the report view's list, double-click shows the component).
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class AutoCheckWindow : AutoMethodReportView
    {
        private static AutoCheckWindow instance;
        private AutoMethodService service;

        /// <summary>
        /// The one window, made by the container the first time.
        /// </summary>
        public static AutoCheckWindow Instance
        {
            get { return instance ?? (instance = MefContainer.Container.GetExportedValue<AutoCheckWindow>()); }
        }

        /// <summary>
        /// How the last run went.
        /// </summary>
        public UITypeResult ResultFlg { get; set; }

        /// <summary>
        /// The part of the model the window works on.
        /// </summary>
        public ECheckModelPart Mpart { get; set; }

        /// <summary>
        /// The command that opened the window.
        /// </summary>
        public BaseCommand Command { get; set; }

        /// <summary>
        /// Gives the project's components the methods of their templates (keeping methods set by hand)
        /// and reads the components left without one: GoOn when there are some, Nothing when none;
        /// Unopenned with no project, Nomodeldata with no components.
        /// </summary>
        public void WindowsInit()
        {
            var model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            if (model == null)
            {
                ResultFlg = UITypeResult.Unopenned;
                return;
            }
            if (!model.ModelComponentManager.GetAllComponentInstances().Any())
            {
                ResultFlg = UITypeResult.Nomodeldata;
                return;
            }
            var document = DocumentService.Instance.CurrentDocument;
            var uiApplication = document == null ? null : new UIDocument(document).Application;
            service = (AutoMethodService)MefContainer.Container.GetExportedValue<IAutoMethodService>();
            service.Initialize(uiApplication);
            new AutoMethodProgressable(service).DoWork();
            ViewModel.FormClosing();
            Initialize(uiApplication);
            ResultFlg = ViewModel.FailedInstances.Rows.Count > 0 ? UITypeResult.GoOn : UITypeResult.Nothing;
        }

        /// <summary>
        /// Tells the outcome of the last run as information, or as a warning (isInformation false).
        /// </summary>
        public void ShowInformation(BaseCommand command, bool isInformation = true)
        {
            string caption;
            if (command == null || CommandCommon.TypeToCommandNameDict == null || !CommandCommon.TypeToCommandNameDict.TryGetValue(command.GetType(), out caption))
            {
                caption = "自动套做法";
            }
            MessageBox.Show(GetInformation(), caption, MessageBoxButton.OK, isInformation ? MessageBoxImage.Information : MessageBoxImage.Warning);
        }

        /// <summary>
        /// The report of the last run: a head block (the method standard and the outcome), then a block
        /// per method kind of the components left without one, each line ending in the component's id.
        /// Blocks end with a "*" line; a block's head and its list are parted by a "-" line.
        /// </summary>
        public string StatisticsInfomation()
        {
            var text = new StringBuilder();
            text.Append("做法方案：").Append(Addins.RvtCommands.MethodCommands.Data.Instance.MethodName).Append("\r\n");
            text.Append(GetInformation()).Append("\r\n*\r\n");
            foreach (var kind in ViewModel.FailedInstances.Rows.Cast<DataRow>().GroupBy(row => (string)row[4]))
            {
                text.Append("未套").Append(kind.Key).Append("的构件\r\n-\r\n图元先关系属性\r\n编号:").Append(kind.Key).Append("\r\n");
                foreach (var row in kind)
                {
                    text.AppendFormat("{0}\t{1}\t{2}\t构件Id:{3}\r\n", row[0], row[2], row[3], row[1]);
                }
                text.Append("*\r\n");
            }
            return text.ToString();
        }

        /// <summary>
        /// The window is shown again by the next run: closing hides it.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }

        private string GetInformation()
        {
            switch (ResultFlg)
            {
                case UITypeResult.Unopenned:
                    return "请先打开工程。";
                case UITypeResult.Nomodeldata:
                    return "工程中没有构件。";
                case UITypeResult.HasActive:
                    return "自动套做法正在进行。";
                case UITypeResult.UpLoadDataSerErr:
                case UITypeResult.GetDataSerErr:
                    return "数据服务不可用。";
                default:
                    return service == null ? "请先自动套做法。" : service.GetMessage();
            }
        }
    }
}
