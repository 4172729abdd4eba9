/*
 * Carries the size and material settings for laying out a component. Its copy constructor also
 * decides whether the layout applies by looking up a name in the component library's name list.
 */
namespace BriraLin.RAC.Core.AutoLayoutDatas
{
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.Win32.ApplicationGlobals;
    using Omu.ValueInjecter;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class GouZaoZhuSizeData
    {
        public bool IsLayout { get; set; }

        public string WallWidth { get; set; }

        public string WallLength { get; set; }

        public string BianHao { get; set; }

        public double MaYaChaLength { get; set; }

        public string Material { get; set; }

        public double WallThickMore { get; set; }

        public double WallThickLess { get; set; }

        public GouZaoZhuSizeData()
        {
        }

        /// <summary>
        /// InjectFrom copies the matching properties from other, and then IsLayout is always
        /// recomputed, so the copied value never survives.
        /// </summary>
        public GouZaoZhuSizeData(GouZaoZhuSizeData other, IList<string> allComponentNamesInLibrary)
        {
            this.InjectFrom(other);
            // Needs an exact match of the current user's Phone followed by the fixed suffix; a
            // null list throws.
            if (Enumerable.Contains<string>(allComponentNamesInLibrary, StaticProperty.CurrentUser.Phone + "标准混凝土构造柱"))
            {
                this.IsLayout = true;
            }
            else
            {
                this.IsLayout = false;
            }
        }
    }
}
