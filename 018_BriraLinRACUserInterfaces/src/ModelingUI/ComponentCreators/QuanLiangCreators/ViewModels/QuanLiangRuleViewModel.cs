/*
 * Holds one beam layout rule for binding: its number, the two wall-thickness offsets, width and
 * height text, material, a short rule description, the selected rule index and a list of formula
 * values. Each setter stores the value and raises PropertyChanged with the property's own name.
 * None of them validates, converts or compares the new value.
 */
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Models;
using BriraLin.RvtWrapper;
using BriraLin.RvtWrapper.Core.DB;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.ViewModels
{
    public class QuanLiangRuleViewModel : NotificationObject
    {
        // 编号
        private String bianHao;
        // 内墙厚+  
        private double wallThickMore;
        // 内墙厚-
        private double wallThickLess;
        // 宽度 
        private String width;
        // 高度
        private String height;
        // 材质 
        private String material;
        // 布置规则 
        private String layoutRule;
        // 当前的布置规则
        private QuanLiangRuleIndex selectedRule;
        // 公式数据集
        private IList<Double> ruleDatas;
        /// <summary>
        /// 编号
        /// </summary>
        public String BianHao
        {
            get { return bianHao; }
            // The notification is raised on every assignment, even when the value is unchanged.
            set
            {
                bianHao = value;
                RaisePropertyChanged("BianHao");
            }
        }
        /// <summary>
        /// 内墙厚+，内墙比构件宽多出来的部分（T-W）
        /// </summary>
        public double WallThickMore
        {
            get { return wallThickMore; }
            set
            {
                // Kept as a number, unlike Width and Height, so it can feed thickness arithmetic
                // without parsing.
                wallThickMore = value;
                RaisePropertyChanged("WallThickMore");
            }
        }
        /// <summary>
        /// 内墙厚-，内墙比构件宽少的部分（W-T）
        /// </summary>
        public double WallThickLess
        {
            get { return wallThickLess; }
            set
            {
                // Stored as given; nothing here checks its sign or its relation to WallThickMore.
                wallThickLess = value;
                RaisePropertyChanged("WallThickLess");
            }
        }
        /// <summary>
        ///  宽度  e:W+100 
        /// </summary>
        public String Width
        {
            get { return width; }
            set
            {
                // The text is stored as entered; any expression in it is not evaluated by this
                // class.
                width = value;
                RaisePropertyChanged("Width");
            }
        }
        /// <summary>
        ///  高度 
        /// </summary>
        public String Height
        {
            get { return height; }
            set
            {
                // Like Width, height stays as text here and is never parsed or checked for a
                // number.
                height = value;
                RaisePropertyChanged("Height");
            }
        }
        /// <summary>
        ///  材质 
        /// </summary>
        public String Material
        {
            get { return material; }
            set
            {
                material = value;
                RaisePropertyChanged("Material");
            }
        }
        /// <summary>
        /// 简短说明布置规则
        /// </summary>
        public String LayoutRule
        {
            get { return layoutRule; }
            set
            {
                layoutRule = value;
                RaisePropertyChanged("LayoutRule");
            }
        }
        public QuanLiangRuleIndex SelectedRule
        {
            get { return selectedRule; }
            set
            {
                // Only records the chosen rule; changing it doesn't reload Width, Height or the
                // other fields.
                selectedRule = value;
                RaisePropertyChanged("SelectedRule");
            }
        }
        public IList<Double> RuleDatas
        {
            get { return ruleDatas; }
            set
            {
                // Only replacing the whole list raises RuleDatas; adding or changing items inside
                // the list raises nothing from this object.
                ruleDatas = value;
                RaisePropertyChanged("RuleDatas");
            }
        }

    }
}
