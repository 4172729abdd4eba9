/*
 * Initialization calculator, exported under "Sdi", that handles slab-system components by
 * prototype version. For 1.0.0, 1.0.1 and 2.0 it calls ResetAllPropertyValue once if any geometry
 * has category 505017. For 3.0 it calls RemoveOldProp, then walks the geometry. A 505017 element
 * triggers ResetAllPropertyValue(component, true) and ends the run. A single-child 50101 element
 * with a downward first face sets ZDBC, ZD_Length and BASEZC, and may call UpdateRef. Other
 * versions do nothing, and every path returns null.
 */
using System;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.InitializationCalculators;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate;


namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.SlabSystem, "Sdi"),
    PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuSdiCalculator : ZhuCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var prototypeInfo = c.PrototypeInfo;
            string currentVersion = prototypeInfo.Version;

            switch (currentVersion)
            {

                case "1.0.0":
                case "1.0.1":
                case "2.0":
                    int columnCount = c.Component.GeometryElementsSummary.Count(w => w.CName ==505017);
                    if (columnCount > 0)//存在柱对象 
                    {
                        this.ResetAllPropertyValue(c.Component);
                    }

                    break;

                case "3.0":
                    RemoveOldProp(c);
                    // HD is read once before the loop and must be a boxed double; it scales every
                    // ZDBC written below.
                    double thick = (double)c.Properties.Get("HD");

                    foreach (var g in c.Component.GeometryElementsSummary)
                    {
                        switch (g.CName)
                        {
                            case 505017://柱
                                // The return happens on the first 505017 element met. Properties
                                // already written by earlier 50101 elements remain, and later
                                // elements are not visited.
                                this.ResetAllPropertyValue(c.Component, true);
                                return null;
                            case 50101://板
                                if (g.Children.Count == 1)
                                {
                                    var face = g.Faces.FirstOrDefault();
                                    //底面 
                                    if (face.Normal == Point.PointZ * -1)
                                    {
                                        // Length per unit of 总长: e.g. face area 12 and 总长 4 give
                                        // len 3, and with HD 0.2 ZDBC becomes 0.6.
                                        var len = face.Area / g["总长"];
                                        c.Properties.Set("ZDBC", len * thick);//此处应为设板单方,暂时应为总长的加载引用变量 
                                        c.Properties.Set("ZD_Length", len);//记录下单段长度
                                        c.Properties.Set("BASEZC", g["ZC"]);
                                    }

                                    // These checks run for every single-child 50101 element, even
                                    // when its first face is not a bottom face; if both flags are
                                    // true, UpdateRef is called twice.
                                    if ((bool)c.Properties.Get("IschangeX")== true)//修改了x 
                                    {
                                        this.UpdateRef(c.Component);
                                    }
                                    if ((bool)c.Properties.Get("IschangeY") == true)
                                    {
                                        this.UpdateRef(c.Component);
                                    }

                                }
                                break;
                            default:
                                break;

                        }
                    }
                    return null;
                case "4.0":

                    break;
            }
            return null;
        }
    }
}
