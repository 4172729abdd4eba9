using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.ViewModels
{
    /// <summary>
    /// The progress of a layout: started, stepped, cancelled.
    /// </summary>
    public class LayoutProgress
    {
        public bool IsCancelled { get; private set; }

        public int Done { get; private set; }

        public int Total { get; private set; }

        public string Message { get; private set; }

        /// <summary>
        /// What is run at each step (besides keeping it).
        /// </summary>
        public Action<int, int, string> ProgressCallback { get; set; }

        public void StartProgress()
        {
            IsCancelled = false;
            Done = 0;
        }

        public void UpdateProgress(int done, int total, string message)
        {
            Done = done;
            Total = total;
            Message = message;
        }

        public void RaiseCancelled()
        {
            IsCancelled = true;
        }
    }

    /// <summary>
    /// A family type a layout places, and the parameter template of its bill data.
    /// </summary>
    public class LayoutFamilyType
    {
        public ParamTemplate BIM6DParamTemplate { get; set; }
    }

    /// <summary>
    /// Parameters by name.
    /// </summary>
    public class ParamTemplate
    {
        private readonly IDictionary<string, object> values = new Dictionary<string, object>();

        public IDictionary<string, object> Values
        {
            get { return values; }
        }

        public object GetParamValueByParamName(string name)
        {
            object value;
            return values.TryGetValue(name, out value) ? value : null;
        }
    }

    /// <summary>
    /// The other half of the column layout window's view model as the automatic layout command
    /// drives it: the spaces (storeys' plan views) laid out in, the family type and its size, the
    /// planned columns, the layout's progress and the command's callbacks.
    /// </summary>
    public partial class GouZaoZhuLayoutViewModel : IDisposable
    {
        private string status;
        private DistributedSpace selectedDistributedSpace;

        /// <summary>
        /// The view model of a command's layout: the command's id, the component types' delegates and
        /// the families it can place, and the command's layout of columns. It is composed from the
        /// add-in's container (its imports) and filled with the document the command works in.
        /// </summary>
        public GouZaoZhuLayoutViewModel(string commandId, object componentTypeDelegateManager, object familyDataSource, Action<IList<GouZaoZhuLayoutInfo>> layout)
            : this()
        {
            WindowName = "构造柱布置";
            Progress = new LayoutProgress();
            Layout = layout;
            // None chosen: the placement takes the column type of each column's size.
            SelectedType = new LayoutFamilyType();
            InstanceWidth = 240;
            InstanceDepth = 240;
            InstanceThickness = 240;
            DevisionLength = 1000;
            BriraLin.Framework.MefContainer.Container.SatisfyImportsOnce(this);
            InitData(BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.RvtUtils.ActiveDocument);
        }

        /// <summary>
        /// The command's layout of the planned columns (run by the window when the command applies none).
        /// </summary>
        public Action<IList<GouZaoZhuLayoutInfo>> Layout { get; private set; }

        public LayoutProgress Progress { get; private set; }

        public string Status
        {
            get { return status; }
            set
            {
                status = value;
                RaisePropertyChanged(() => Status);
            }
        }

        public string WindowName { get; private set; }

        public Action ApplyCallback { get; set; }

        public Action CancelCallback { get; set; }

        public Action AfterClosed { get; set; }

        public IList<DistributedSpace> DistributedSpaces { get; set; }

        /// <summary>
        /// The space chosen to lay out in; none chosen, the window's (its destination space).
        /// </summary>
        public DistributedSpace SelectedDistributedSpace
        {
            get { return selectedDistributedSpace ?? DesDistributedSpace; }
            set { selectedDistributedSpace = value; }
        }

        public DistributedSpace DesDistributedSpace { get; set; }

        public LayoutFamilyType SelectedType { get; set; }

        /// <summary>
        /// The columns' width, depth and thickness, and the length the walls are divided by (mm).
        /// </summary>
        public double InstanceWidth { get; set; }

        public double InstanceDepth { get; set; }

        public double InstanceThickness { get; set; }

        public double DevisionLength { get; set; }

        /// <summary>
        /// The columns' offset from their wall's centre (mm), the centre they are placed by, the
        /// shortcuts chosen and the size of the view shown after.
        /// </summary>
        public double ExtraOffset { get; set; }

        public object SelectCenter { get; set; }

        public object ShortcutsChooseOptions { get; set; }

        public double ViewSize { get; set; }

        /// <summary>
        /// The planned columns.
        /// </summary>
        public IEnumerable<GouZaoZhuLayoutInfo> Instances
        {
            get { return GouZaoZhuLayoutInfos ?? new List<GouZaoZhuLayoutInfo>(); }
        }

        /// <summary>
        /// The window stays open past the command's use of its view model: what closing it runs
        /// (AfterClosed) is run by the window when it closes.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
