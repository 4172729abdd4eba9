using System;
using System.Collections.Generic;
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

        /// <summary>
        /// The view model of a command's layout: the command's id, the component types' delegates and
        /// the families it can place, and the command's layout of columns (its apply callback lays
        /// them out when the window's layout is confirmed).
        /// </summary>
        public GouZaoZhuLayoutViewModel(string commandId, object componentTypeDelegateManager, object familyDataSource, Action<IList<GouZaoZhuLayoutInfo>> layout)
            : this()
        {
            WindowName = "构造柱布置";
            Progress = new LayoutProgress();
            InstanceWidth = 240;
            InstanceDepth = 240;
            InstanceThickness = 240;
            DevisionLength = 1000;
        }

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

        public DistributedSpace SelectedDistributedSpace { get; set; }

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

        public void Dispose()
        {
            if (AfterClosed != null) AfterClosed();
        }
    }
}
