using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Misc;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.EXT;

namespace BriraLin.RAC.ParameterCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 装饰参数计算器基类: the finish (装饰) rules' own values and the areas they count on a face.
    /// </summary>
    public abstract class ZhuangShiParameterCalculator : BaseParameterCalculator
    {
        /// <summary>
        /// The rule is counted by hand: a fixed value per face instead of a measure.
        /// </summary>
        protected bool SelHandle
        {
            get
            {
                var value = Cell("SelHandle");
                return value == "1" || string.Equals(value, bool.TrueString, System.StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// The area the rule fixes (ZTCJMJ, m²), and whether it fixes one.
        /// </summary>
        protected double ZTCJMJ { get { return Database.GetFloat(Cell("ZTCJMJ")); } }

        protected bool ZTCJMJZQD { get { return HasCell("ZTCJMJ"); } }

        /// <summary>
        /// The area the rule fixes (LBMJ, m²), and whether it fixes one.
        /// </summary>
        protected double LBMJ { get { return Database.GetFloat(Cell("LBMJ")); } }

        protected bool LBMJZQD { get { return HasCell("LBMJ"); } }

        /// <summary>
        /// The width the rule fixes (WPKLMJ, m), and whether it fixes one.
        /// </summary>
        protected double GetWPKLMJ { get { return Database.GetFloat(Cell("WPKLMJ")); } }

        protected bool WPKLMJZQD { get { return HasCell("WPKLMJ"); } }

        /// <summary>
        /// The area of the face seen from above (m²).
        /// </summary>
        protected double GetProjectedArea(IFace face)
        {
            return face.GetProjectedArea(new ZDirection());
        }

        /// <summary>
        /// The projection of the face: its area seen from above (m²).
        /// </summary>
        protected double GetProject(IFace face)
        {
            return GetProjectedArea(face);
        }

        /// <summary>
        /// The area of the level faces facing down (m²).
        /// </summary>
        protected double GetBottomHorizontal(IEnumerable<IFace> faces)
        {
            return faces.Where(Database.GetBottomHorizontalFace).Sum(face => GetProjectedArea(face));
        }

        /// <summary>
        /// Exports the width once for each roof-wall face: the faces facing up (up) and those facing
        /// down (bottom); each is recorded with the width as its range and its side.
        /// </summary>
        protected void RoofWallCount(ProjectParameterRuleItem rule, IEnumerable<IFace> faces, double width, InterResult result, bool up, bool bottom)
        {
            SelectFaceRange(rule, faces, face => (up && Database.GetUpFace(face)) || (bottom && Database.GetDownFace(face))).ForEach(face =>
            {
                InvokeExportFormula(rule, result, new FaceMethodParam { Face = face }, param => width, null);
                result.RangeResult.Add(width);
                result.RangeResult.Add((double)(int)OUTC);
            });
        }
    }
}
