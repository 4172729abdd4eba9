using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry.Calculate.DB.Component.Elements.Steel.StructuralFraming;
using BriraLin.RAC.Geometry.Core;

namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    /// <summary>
    /// The shared initialization of a beam's node: its length (L: the diagonal of its box; LXL: its
    /// location line), the centre of its box (Lzx), its width (Bd), flange height (XLDG) and height
    /// (PD), all in mm, and the areas of its left (SL) and right (SR) side faces (mm²), written into the
    /// node, and where asked for its HLB and the area of its side faces as Vm (总模板面积 = 侧面积); the
    /// value of a calculator exported without its own Calculate is the node's entry under its code.
    /// Also the side-area attribute of the formwork calculators, and the text of a length.
    /// </summary>
    public partial class LiangCommonCalculator
    {
        /// <summary>
        /// The name of the side-area attribute (总模板面积 = 侧面积).
        /// </summary>
        protected const string Area = "Area";

        /// <summary>
        /// The filter that reduces a framing contour to the points measured on; none is set, so the
        /// framing calculators measure nothing.
        /// </summary>
        protected Func<IEnumerable<vertex>, IEnumerable<vertex>> contourFuncThreshold;

        /// <summary>
        /// Calculates the beam values of the node's component and writes them into the node; nothing
        /// when the value is not asked for.
        /// </summary>
        public void Calculate(CalculationNode node, IModelComponentManager scope, CalculationFunctions cf, IList<CalculationNode> nodes, bool isAsked = true)
        {
            EnsureComposed();
            var instance = node == null ? null : node.Instance;
            if (!isAsked || instance == null || instance.Instance == null)
            {
                return;
            }
            node.L.Value = FeetUtils.ToMm(GetLiangL(instance, false));
            node.LXL.Value = FeetUtils.ToMm(GetLiangLxl(instance));
            node.LZX.Value = FeetUtils.ToMm(GetLiangLzx(instance));
            node.Bd.Value = FeetUtils.ToMm(GetLiangBd(instance));
            node.XLDG.Value = FeetUtils.ToMm(GetLiangXldg(instance));
            node.PD.Value = FeetUtils.ToMm(GetLiangPd(instance));
            node.SL.Value = SideArea(instance, true, false);
            node.SR.Value = SideArea(instance, false, true);
            if (node.HLB.IsAsked)
            {
                node.HLB.Value = GetLiangHlb(instance);
            }
            if (node.V.IsAsked)
            {
                node.V.Value = CalcGangAttribute(instance, Area);
            }
        }

        /// <summary>
        /// The beam's value under the code this calculator is exported for, from its node; blank
        /// when the node has none.
        /// </summary>
        public override InterResult Calculate(CalculatorOptions c)
        {
            Calculate(c.Node, c.Scope, c.CF, c.Nodes);
            var code = ExportCode;
            return code == null ? InterResult.Blank : c.Node[code].ToResult();
        }

        /// <summary>
        /// An attribute of the component: Area is the area of its side faces (mm²); another is its
        /// value set under that code (0 without one).
        /// </summary>
        protected double CalcGangAttribute(CalculatorOptions c, string attribute)
        {
            EnsureComposed();
            return CalcGangAttribute(c.CurrentInstance, attribute);
        }

        /// <summary>
        /// An attribute of the component summed with that of its children.
        /// </summary>
        protected double CalcGangProductAmount(CalculatorOptions c, string attribute)
        {
            EnsureComposed();
            var instance = c.CurrentInstance;
            var total = CalcGangAttribute(instance, attribute);
            var domain = instance == null ? null : instance.GetDomain();
            if (domain != null && instance.ChildrenIds != null)
            {
                total += instance.ChildrenIds.Select(domain.GetComponentInstance).Where(i => i != null).Sum(i => CalcGangAttribute(i, attribute));
            }
            return total;
        }

        /// <summary>
        /// A length as displayed (two decimals).
        /// </summary>
        protected static string ConvertLongToDisplayString(double length)
        {
            return length.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// HLB of the beam: its value set under that code; 0 without one.
        /// </summary>
        protected double GetLiangHlb(ModelInstance c)
        {
            var value = GetComponentValue(c, "HLB");
            return value == null ? 0.0 : value.Value;
        }

        private double CalcGangAttribute(ModelInstance instance, string attribute)
        {
            if (instance == null)
            {
                return 0.0;
            }
            if (attribute == Area)
            {
                return SideArea(instance, true, true);
            }
            var value = GetComponentValue(instance, attribute);
            return value == null ? 0.0 : value.Value;
        }

        /// <summary>
        /// The area of the beam's left and/or right side faces (mm²); 0 without a line geometry.
        /// </summary>
        private double SideArea(ModelInstance instance, bool left, bool right)
        {
            var geometry = GeometryManager.GetGeometry(instance) as ILineComponentGeometry;
            if (geometry == null)
            {
                return 0.0;
            }
            var none = Enumerable.Empty<BriraLin.RvtWrapper.Core.DB.IFace>();
            var faces = (left ? geometry.LeftSideFaces ?? none : none).Concat(right ? geometry.RightSideFaces ?? none : none);
            return FeetUtils.ToMm2(faces.Sum(f => f.Area), 10);
        }
    }
}
