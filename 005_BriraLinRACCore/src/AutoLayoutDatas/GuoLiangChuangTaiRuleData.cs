namespace BriraLin.RAC.Core.AutoLayoutDatas
{
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.Win32.ApplicationGlobals;
    using Omu.ValueInjecter;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class GuoLiangChuangTaiRuleData
    {
        public string BianHao { get; set; }

        public string Material { get; set; }

        public double WallThickMore { get; set; }

        public double WallThickLess { get; set; }

        public double OpeningWideMore { get; set; }

        public double OpeningWideLess { get; set; }

        public double Height { get; set; }

        public double Length { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// The name the layout screens show the rule by.
        /// </summary>
        public string RuleName { get; set; }

        /// <summary>
        /// The sizes (mm) a component of the rule can take: its height, then its length (each when
        /// set).
        /// </summary>
        public IList<double> HeightsOrLength
        {
            get { return new[] { Height, Length }.Where(v => v > 0).ToList(); }
        }

        /// <summary>
        /// The materials (块料) a component of the rule can be made of: its material, when set.
        /// </summary>
        public IList<string> KuaiLiaoMaterial
        {
            get { return string.IsNullOrEmpty(Material) ? new List<string>() : new List<string> { Material }; }
        }

        public GuoLiangChuangTaiRuleData()
        {
        }

        /// <summary>
        /// Copies every matching property from the other entry, then sets IsSelected from the
        /// library, so the copied IsSelected value never survives.
        /// </summary>
        public GuoLiangChuangTaiRuleData(GuoLiangChuangTaiRuleData other, IList<string> allComponetNamesInLibrary, ComponentType type)
        {
            this.InjectFrom(other);
            // The lookup name is the phone, then the component type's name, then a fixed suffix,
            // in that order. A library entry for one type never selects a rule for another type.
            if (Enumerable.Contains<string>(allComponetNamesInLibrary, StaticProperty.CurrentUser.Phone + type.ToString() + "标准"))
            {
                this.IsSelected = true;
            }
            else
            {
                this.IsSelected = false;
            }
        }
    }
}
