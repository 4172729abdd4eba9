/*
 * Initializes a TiCai component exported under the key "VPD". It first decides the default
 * composition's hatch from the body composition name held in "AStructDefaultCompositionFill". It
 * then reads the "厚度" value. Exactly 95.0 removes the SideFacet1 and SideFacet2 compositions.
 * Otherwise SideFacet1's material id is set to the key joined by "-" to the body name, minus its
 * final two characters when the name has five or more.
 */
#define TRACE

using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    /// <summary>
    /// Registered with MEF for TiCai under "VPD". CreationPolicy.NonShared makes each import create
    /// its own instance.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.TiCai, "VPD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DianCengVpdCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // The out argument of GetPropertyByName replaces this value, and that InterResult is
            // what is returned.
            InterResult d = new InterResult();
            IProject project = c.Project;
            Component component = c.Component;
            IResultCalculator resultCalculator = c.ResultCalculator;

            //说明、判断是否有厚度属性
            double thickness = this.GetPropertyByName(component, c, "厚度", out d);
            //主体成分名字（混凝土、轻骨料、陶粒混凝土、砂浆）
            string bodyCompositionName;


            #region 计算

            // Applies the fallback of no hatch name and gray. It is kept when the name is null or
            // matches no case below.
            component.SetCompositionHatchName(CompositionType.Default, null);
            component.SetCompositionHatchColor(CompositionType.Default, 128, 128, 128);

            bodyCompositionName = component.GetFamilyTypeParameterValueString("AStructDefaultCompositionFill");
            if (bodyCompositionName != null)
            {
                if (bodyCompositionName.Contains("混凝土") || bodyCompositionName.Contains("轻骨料") || bodyCompositionName.Contains("陶粒混凝土"))//根据成分名字颜色
                {
                    // Required because "陶粒混凝土" contains "混凝土" as a substring. As the first test,
                    // it also claims names containing both "混凝土" and "轻骨料", giving them the black
                    // "楼面" hatch.
                    if (bodyCompositionName.Contains("混凝土") && !bodyCompositionName.Contains("陶粒混凝土"))
                    {
                        component.SetCompositionHatchName(CompositionType.Default, "楼面");
                        component.SetCompositionHatchColor(CompositionType.Default, 0, 0, 0);
                    }
                    else if (bodyCompositionName.Contains("轻骨料"))
                    {
                        component.SetCompositionHatchName(CompositionType.Default, "棚面");
                        component.SetCompositionHatchColor(CompositionType.Default, 128, 128, 128);
                    }
                    else if (bodyCompositionName.Contains("陶粒混凝土"))
                    {
                        component.SetCompositionHatchName(CompositionType.Default, "陶粒混凝土");
                        component.SetCompositionHatchColor(CompositionType.Default, 128, 128, 128);
                    }
                }

            }


            // Exact equality on a double, so a value such as 94.99999 goes to the else branch.
            if (thickness == 95.0)
            {
             
                component.RemoveComposition(CompositionType.SideFacet1, true);
                component.RemoveComposition(CompositionType.SideFacet2, false);
            }
            else
            {
                // Example: a seven-character name becomes five characters. A name of four or fewer
                // characters, or null, is left unchanged.
                if (bodyCompositionName != null && bodyCompositionName.Length >= 5)//去掉后两个字
                {
                    bodyCompositionName = bodyCompositionName.Remove(bodyCompositionName.Length - 2);
                }

                // A null name yields an id of just the key followed by "-", because concatenation
                // treats null as empty.
                string conpositionId = StandardCompositionUsage.MappingStoreKey + "-" + bodyCompositionName;

                component.GetCompositionTypeAsChanged(CompositionType.SideFacet1).MaterialId = conpositionId;
            }

            #endregion

            return d;
        }
    }
}
