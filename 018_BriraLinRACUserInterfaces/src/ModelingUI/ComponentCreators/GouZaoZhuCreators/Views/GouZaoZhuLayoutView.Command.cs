using System;
using System.Linq;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.ViewModels;
using IFamilyInstance = BriraLin.RvtWrapper.Core.DB.IFamilyInstance;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Views
{
    /// <summary>
    /// The other half of the column layout window as the automatic layout command drives it: the
    /// level (mm) the columns are made at and their offsets, the range of storeys laid out, the host
    /// and its model code.
    /// </summary>
    public partial class GouZaoZhuLayoutView
    {
        private readonly Slider slider = new Slider { Minimum = 1, Maximum = 1, Value = 1, IsSnapToTickEnabled = true };

        public GouZaoZhuLayoutView(GouZaoZhuLayoutViewModel viewModel, string commandId)
            : this()
        {
            GouZaoZhuLayoutViewModel = viewModel;
            // Closing the window runs what the command set to run then.
            Closed += (s, e) =>
            {
                if (viewModel.AfterClosed != null) viewModel.AfterClosed();
            };
        }

        /// <summary>
        /// The elevation (mm) of the storey the window chose.
        /// </summary>
        public double GenerateLevel
        {
            get
            {
                var model = GouZaoZhuLayoutViewModel == null || GouZaoZhuLayoutViewModel.RevitModelManager == null ? null : GouZaoZhuLayoutViewModel.RevitModelManager.ActiveRevitModel;
                var layer = model == null ? null : model.ProjLayerMgr.Layers.FirstOrDefault(l => l.LayerName == GouZaoZhuLayoutViewModel.SelectedLevel);
                return layer == null ? 0 : layer.Level * 304.8;
            }
        }

        public double HeightOffset { get; set; }

        public bool NeedOffset { get; set; }

        public Action ApplyCallback { get; set; }

        /// <summary>
        /// The storeys laid out: the slider's range and value.
        /// </summary>
        public Slider Slider
        {
            get { return slider; }
        }

        public int getRange()
        {
            return (int)slider.Value;
        }

        public void RangeSet(int count)
        {
            slider.Maximum = Math.Max(1, count);
            slider.Value = Math.Min(slider.Value, slider.Maximum);
        }

        /// <summary>
        /// 1 when the columns go to each storey's level, 0 when to the chosen one.
        /// </summary>
        public int CheckLevelSelect()
        {
            return getRange() > 1 ? 1 : 0;
        }

        /// <summary>
        /// 2 when the columns follow their host's model code, 0 when not.
        /// </summary>
        public int CheckHostModelcode()
        {
            return ParentElement == null ? 0 : 2;
        }

        /// <summary>
        /// The offset (mm) of the columns from their host: the view model's when they are offset.
        /// </summary>
        public double CheckExtraOffset(object parent, bool needOffset)
        {
            return needOffset && GouZaoZhuLayoutViewModel != null ? GouZaoZhuLayoutViewModel.ExtraOffset : 0;
        }

        /// <summary>
        /// The offset of the level (feet), -1 when the window reads none.
        /// </summary>
        public double CheckHeightOffset()
        {
            return HeightOffset == 0 ? -1 : HeightOffset / 304.8;
        }

        public object ParentElement { get; set; }

        public object QueryInstance()
        {
            return ParentElement;
        }

        /// <summary>
        /// The model code of the host of a placed column: its host's id.
        /// </summary>
        public string queryHostModelCode(IFamilyInstance instance)
        {
            return ParentElement == null ? null : ParentElement.ToString();
        }
    }
}
