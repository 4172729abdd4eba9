using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using BriraLin.RAC.Core.DataContract.AutoLayoutDataContract;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Models;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.ViewModels
{
    /// <summary>
    /// What the ring-beam command reads of the layout screen and binds to it: the beams laid out
    /// (with the size and type set on the screen over the rules'), their walls, and the commands
    /// of its buttons.
    /// </summary>
    public partial class QuanLiangLayoutViewModel
    {
        private double quanLiangSideLength;
        private double edgeThickness;
        private QuanLiangFamilyType executableQuanLiang;
        private bool formalTileSelected;
        private ICommand okButtonCommand;
        private ICommand confirmModificationsCommand;
        private ICommand previewCommand;
        private ICommand cancelButtonCommand;

        /// <summary>
        /// The beams laid out, each as wide as QuanLiangSideLength and as high as EdgeThickness
        /// where those are set (mm, above zero) and of the type ExecutableQuanLiang where that is set.
        /// </summary>
        public IList<QuanLiangLayoutInfo> InstanceInfos
        {
            get
            {
                if (QuanLiangLayoutInfos == null)
                {
                    return null;
                }
                foreach (QuanLiangLayoutInfo info in QuanLiangLayoutInfos)
                {
                    if (QuanLiangSideLength > 0)
                    {
                        info.JieKuan = QuanLiangSideLength.ToString(CultureInfo.InvariantCulture);
                    }
                    if (EdgeThickness > 0)
                    {
                        info.JieGao = EdgeThickness.ToString(CultureInfo.InvariantCulture);
                    }
                    if (ExecutableQuanLiang != null)
                    {
                        info.ExecutableQuanLiang = new QuanLiangFamilyType(ExecutableQuanLiang.BaseSymbol, info.JieKuan, info.JieGao);
                    }
                    else if (info.ExecutableQuanLiang != null)
                    {
                        info.ExecutableQuanLiang = new QuanLiangFamilyType(info.ExecutableQuanLiang.BaseSymbol, info.JieKuan, info.JieGao);
                    }
                }
                return QuanLiangLayoutInfos;
            }
        }

        /// <summary>
        /// The walls the beams are laid out on.
        /// </summary>
        public IList<IWall> WallsInfo
        {
            get
            {
                return QuanLiangLayoutInfos == null ? new List<IWall>()
                    : QuanLiangLayoutInfos.SelectMany(i => i.WallsInfo).Distinct().ToList();
            }
        }

        /// <summary>
        /// The width of every beam (mm); zero keeps the rules' widths.
        /// </summary>
        public double QuanLiangSideLength
        {
            get { return quanLiangSideLength; }
            set
            {
                quanLiangSideLength = value;
                RaisePropertyChanged(() => QuanLiangSideLength);
            }
        }

        /// <summary>
        /// The height of every beam (mm); zero keeps the rules' heights.
        /// </summary>
        public double EdgeThickness
        {
            get { return edgeThickness; }
            set
            {
                edgeThickness = value;
                RaisePropertyChanged(() => EdgeThickness);
            }
        }

        /// <summary>
        /// The beam family every beam is made of; null keeps the one the layout found.
        /// </summary>
        public QuanLiangFamilyType ExecutableQuanLiang
        {
            get { return executableQuanLiang; }
            set
            {
                executableQuanLiang = value;
                RaisePropertyChanged(() => ExecutableQuanLiang);
            }
        }

        /// <summary>
        /// Whether the layout buttons are enabled.
        /// </summary>
        public bool FormalTileSelected
        {
            get { return formalTileSelected; }
            set
            {
                formalTileSelected = value;
                RaisePropertyChanged(() => FormalTileSelected);
            }
        }

        /// <summary>
        /// Whether the screen was closed while a layout ran (the beams already made then stay).
        /// </summary>
        public bool IsCancelAutoLayouting { get; set; }

        public ICommand OkButtonCommand
        {
            get { return okButtonCommand; }
            set
            {
                okButtonCommand = value;
                RaisePropertyChanged(() => OkButtonCommand);
            }
        }

        public ICommand ConfirmModificationsCommand
        {
            get { return confirmModificationsCommand; }
            set
            {
                confirmModificationsCommand = value;
                RaisePropertyChanged(() => ConfirmModificationsCommand);
            }
        }

        public ICommand PreviewCommand
        {
            get { return previewCommand; }
            set
            {
                previewCommand = value;
                RaisePropertyChanged(() => PreviewCommand);
            }
        }

        public ICommand CancelButtonCommand
        {
            get { return cancelButtonCommand; }
            set
            {
                cancelButtonCommand = value;
                RaisePropertyChanged(() => CancelButtonCommand);
            }
        }
    }

    /// <summary>
    /// The rules the screen confirmed (规则一 to 三 and the special rule), with their values.
    /// </summary>
    public class QuanLiangLayoutRuleMode
    {
        public bool RuleOne { get; set; }

        public WallThickData RuleOneData { get; set; }

        public bool RuleTwo { get; set; }

        public WallThickData RuleTwoData { get; set; }

        public bool RuleThree { get; set; }

        public WallThickData RuleThreeData { get; set; }

        public bool RuleSpecial { get; set; }

        public WallThickData RuleSpecialData { get; set; }
    }
}
