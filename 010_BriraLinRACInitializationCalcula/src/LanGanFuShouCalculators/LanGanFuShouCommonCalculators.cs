using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators
{
    /// <summary>
    /// What the railing rebar calculators share, over the layers kept on a result: the net values of
    /// a layer (the value as worked out, less nothing: no reduction is kept), the steel sleeves'
    /// values and changes (flag 1010, after ComponentHelper's), the main bars' number and values,
    /// and whether a layer is seismic.
    /// </summary>
    public class LanGanFuShouCommonCalculators : BaseCalculator
    {
        protected double UpdateBcmjNetFormula(InterResult result, double value, int layer)
        {
            return value;
        }

        protected double UpdateTjmjNetFormula(InterResult result, double value, int layer)
        {
            return value;
        }

        /// <summary>
        /// The change flags of the main bars: those of the first layer.
        /// </summary>
        protected double UpdateZjNetFormula(InterResult result)
        {
            return result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, 1).Value;
        }

        protected double UpdateZzNetFormula(InterResult result)
        {
            return result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, 1).Value;
        }

        protected double UpdateHameValue(InterResult result)
        {
            return result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, 1).Value;
        }

        /// <summary>
        /// The layer the steel sleeves' formula refers to: the last of the layers given (the layer
        /// count), within the result's layers.
        /// </summary>
        protected int UpdateGTaoGuNetFormula(InterResult result, int from, int layers, int offset)
        {
            return Math.Max(0, Math.Min(result.LanGanLayersCount, layers + offset));
        }

        /// <summary>
        /// A layer is seismic where the result has seismic grades and the layer is within them.
        /// </summary>
        protected bool IsSeismicLanGan(double flags, int layer)
        {
            return layer >= 1 && layer <= CurrentSeismicGrades;
        }

        private int CurrentSeismicGrades { get; set; }

        /// <summary>
        /// Marks the steel sleeves of a layer as changed; the seismic grades of the result are kept
        /// for the layer checks.
        /// </summary>
        protected void gangTaoGuBianHuaCheck(InterResult result, int layer)
        {
            CurrentSeismicGrades = result.SeismicGradeCount;
            result.GetParam(1010, layer).Value = 1;
        }

        /// <summary>
        /// The value a parameter handed in holds for the steel sleeve at an index; the sleeve's length
        /// where it holds none.
        /// </summary>
        protected double GetGangTaoParamValue(InterResult result, int paramId, double index, double length)
        {
            double value = result.GetParam(paramId, (int)index).Value;
            return value == 0.0 ? length : value;
        }

        /// <summary>
        /// Marks bar x as laid by the pattern given (laid where the pattern, repeated, has 1).
        /// </summary>
        protected void CalcZjNumber(InterResult result, int x, List<int> pattern)
        {
            if (pattern.Count > 0)
            {
                result.GetParam(1009, x).Value = pattern[Math.Abs(x) % pattern.Count];
            }
        }

        /// <summary>
        /// The main bars of a layer: the parameters handed in take the layer's bar length.
        /// </summary>
        protected void CalcZj(InterResult result, int layer, IList<int> paramIds)
        {
            var length = result.GetParam(ParamIdHelper.gEZuZhuangGuJinLaShenChangDu, layer).Value;
            foreach (var paramId in paramIds)
            {
                result.GetParam(paramId, layer).Value = length;
            }
        }
    }
}
