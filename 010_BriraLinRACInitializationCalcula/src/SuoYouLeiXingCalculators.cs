/*
 * Fills one value on the result for the calculator exported under ComponentType.SuoYouLeiXing with
 * key "ZWXX". Calculate takes the model origin, GetGridsThroughPoint keeps the straight grids
 * whose line passes through it, and GetGridDirection turns the first match's name into a code.
 * When no grid passes through the origin, the result comes back unchanged. Because of NonShared,
 * each import gets its own instance.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Core.Calculate.Geometry;

namespace BriraLin.RAC.InitializationCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.SuoYouLeiXing, "ZWXX")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SuoYouLeiXingCalculators : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            IList<IGrid> grids = GetGridsThroughPoint(base.RevitModel.GetOrigin());
            if (grids.Count > 0)
            {
                // Only the first matching grid is used, in the order GetAllGrids returns them.
                string value = GetGridDirection(grids[0]);
                // A name with neither X nor Y gives an empty string, and that empty string is
                // still written under JFZT.
                options.Result.SetValue(Constants.JFZT, value);
            }
            return options.Result;
        }
        private IList<IGrid> GetGridsThroughPoint(XYZ xyz)
        {
            List<IGrid> list = new List<IGrid>();
            IList<IGrid> allGrids = base.RevitModel.GetAllGrids();
            // A null point gives an empty list, so Calculate sets nothing.
            if (xyz != null)
            {
                for (int i = 0; i < allGrids.Count; i++)
                {
                    // A curve that is not a line makes the cast null, so that grid is skipped.
                    ILine curve = allGrids[i].Curve as ILine;
                    // The distance is rounded to two decimals, so any gap below 0.005 counts as
                    // lying on the line: 0.004 rounds to 0.0 and matches, while 0.006 rounds to
                    // 0.01 and does not.
                    if (curve != null && curve.Project(xyz) != null && Math.Round(base.GeometryManager.GetDistanceBetweenPoints(xyz, curve.Project(xyz).XYZPoint), 2) == 0.0)
                    {
                        list.Add(allGrids[i]);
                    }
                }
            }
            return list;
        }
        private string GetGridDirection(IElement pElemt)
        {
            // The name is uppercased first, so a lowercase x also matches, and X is tested before
            // Y, so "XY" gives "Z".
            if (pElemt.Name.ToUpper().Contains("X"))
            {
                return "Z";
            }
            if (pElemt.Name.ToUpper().Contains("Y"))
            {
                return "M";
            }
            return "";
        }
    }
}
