/*
 * Holds one row of a 构造柱 rule table as a Prism NotificationObject, and each property setter raises
 * PropertyChanged under its own name so bound grid cells refresh. Widths and lengths are kept as
 * display strings and the other measures as doubles. The copy constructor builds a new row from an
 * existing one: it re-formats width and length through FormatHelper, derives a default BianHao
 * from the result and the given list, and starts the copy unlaid. It writes the fields directly,
 * so no change events fire during construction.
 */
using System.Collections.Generic;
using BriraLin.RAC.API.Tables.Component.Config;
using BriraLin.RAC.UserInterfaces.ModelingUI.DrawingUtilities.View;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.ModelingUI.Core.ElementUtilities;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models
{
    /// <summary>
    /// 构造柱规则视图模型，一行对应一个对象
    /// </summary>
    public class GouZaoZhuRuleViewModel : NotificationObject
    {

        #region 属性

        private bool is_layout;

        public bool IsLayout
        {
            get { return is_layout; }
            // Setters raise the event on every assignment, even when the value is unchanged.
            set
            {
                is_layout = value;
                RaisePropertyChanged("IsLayout");
            }
        }

        private string wall_width;

        public string WallWidth
        {
            get { return wall_width; }
            set
            {
                wall_width = value;
                RaisePropertyChanged("WallWidth");
            }
        }
        private string combobox_item;
        public string ComboboxItem
        {
            get { return combobox_item; }
            set
            {
                combobox_item = value;
                RaisePropertyChanged("ComboboxItem");
            }
        }

        private string wall_length;
        public string WallLength
        {
            get { return wall_length; }
            set
            {
                wall_length = value;
                RaisePropertyChanged("WallLength");
            }
        }

        private string bian_hao;
        public string BianHao
        {
            get { return bian_hao; }
            set
            {
                bian_hao = value;
                RaisePropertyChanged("BianHao");
            }
        }
        //构造柱马牙槎长度
        private double maYaChaLength;
        public double MaYaChaLength
        {
            get { return maYaChaLength; }
            set
            {
                maYaChaLength = value;
                RaisePropertyChanged("MaYaChaLength");
            }
        }

        private string material;
        public string Material
        {
            get { return material; }
            set
            {
                material = value;
                RaisePropertyChanged("Material");
            }
        }
        private double wall_thick_more;
        public double WallThickMore
        {
            get { return wall_thick_more; }
            set
            {
                wall_thick_more = value;
                RaisePropertyChanged("WallThickMore");
            }
        }
        private double wall_thick_less;
        public double WallThickLess
        {
            get { return wall_thick_less; }
            set
            {
                wall_thick_less = value;
                RaisePropertyChanged("WallThickLess");
            }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// Leaves every string null, the doubles zero and IsLayout false.
        /// </summary>
        public GouZaoZhuRuleViewModel() { }


        //克隆拷贝构造函数
        public GouZaoZhuRuleViewModel(GouZaoZhuRuleViewModel vm, IList<string> bianhaolist)
        {
            // A copy starts unlaid whatever the source's IsLayout was.
            this.is_layout = false;
            // A null vm throws NullReferenceException here.
            this.combobox_item = vm.ComboboxItem;
            // Parses the source text to an internal length and formats it back, so the copy holds
            // the text in FormatHelper's display form instead of the source's raw input.
            this.wall_width = FormatHelper.DisplayLengthString(FormatHelper.ToInternalLength(vm.WallWidth));
            this.wall_length = FormatHelper.DisplayLengthString(FormatHelper.ToInternalLength(vm.WallLength));
            // Must follow the width and length lines, because it reads the normalized fields and
            // not the source's text.
            this.bian_hao = BianHaoCreater.GetDefaultBianHao(combobox_item, this.wall_width, this.wall_length, bianhaolist);
            this.maYaChaLength = vm.MaYaChaLength;
            // Reads the source's private fields directly, which inside the same class gives the
            // same values as its properties.
            this.material = vm.material;
            this.wall_thick_more = vm.wall_thick_more;
            this.wall_thick_less = vm.wall_thick_less;
        }

        #endregion
    }
}
