/*
 * Holds the beam deduction routines that the ring-beam calculators call from their DedcutCompoent
 * overrides. CgmbCalculator scales the quantity by factors read from the host's properties,
 * quadruples the volume for columns and, for a single rectangular beam on a floor lower than 3.6,
 * sets the side formwork area. DeductLineComponent subtracts the lengths of the components that
 * GetDeductComponents returns and logs them in the quantity's Msg. DeductBanHdSolid intersects the
 * host with the deducted component, subtracts volume and may add an opening area through
 * AddOpenTop, while DeductBan adds side area from projected curve pairs. GetSideFaces reads the
 * Option-backed options property rather than a parameter, so Option must hold the current options
 * before AddOpenTop runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Quantity;
using BriraLin.RAC.Utility.ExceptionHandling;
using BriraLin.RAC.Core.DB.Element.Instances;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    public partial class LiangDeductionCalculator : BaseDeductionCalculator
    {
        /// <summary>
        /// 梁的缺省校正量（与几何的尺寸容差相同）。
        /// </summary>
        protected const double DEFAULTCALILIANG = 0.01;

        /// <summary>
        /// 最近的中心线属性（为 -1 时不报零长度的警告）；未设定时为 null。
        /// </summary>
        protected IPropertyInstance latelyCenter;

        /// <summary>
        /// 正在计算的扣减的选项。
        /// </summary>
        protected CalculatorOptions options
        {
            // Returns the base class's Option, so it reflects the current run only once Option has
            // been assigned; GetSideFaces here and IntersectsHost in QuanLiangSkwcqvCalculator
            // read it.
            get { return Option; }
        }

        #region Calculators

        /// <summary>
        /// CGMB墙柱
        /// </summary>
        /// <param name="options"></param>
        /// <param name="interResult"></param>
        protected void CgmbCalculator(int floor, CalculatorOptions options, InterResult interResult)
        {
            // All three values come from the options argument, not the options property, and every
            // validation failure below is reported on the link instance rather than thrown.
            var hd = options.HostModelInstance;
            var link = options.LinkModelInstance;
            var forQuantity = options.ForQuantity;

            // Looks up the volume factor by exact key among the host's common properties; if it is
            // missing the method returns before touching the quantity.
            var tbi = hd.Key.CommonProperties.FirstOrDefault(o => o.Key == "体积补充系数");

            if (tbi == null)
            {
                link.CalcException.Add(new CalcException("宿主没有发现‘体积补充系数’属性。"));

                return;
            }

            // Only a DoublePropertyInstance is accepted; any other property type logs an error and
            // stops here.
            if (!(tbi is DoublePropertyInstance))
            {
                link.CalcException.Add(new CalcException("宿主的’体积补充系数‘属性 不是 0-1的‘double类型’"));

                return;
            }

            var ectbi = tbi as DoublePropertyInstance;

            // The range is inclusive, so 0 leaves the volume unchanged and 1 doubles it.
            if (ectbi.Value < 0 || ectbi.Value > 1)
            {
                link.CalcException.Add(new CalcException("宿主的’体积补充系数‘属性 超出 ‘0-1’ 范围"));

                return;
            }

            var sangs = ectbi.Value;

            // Volume becomes V × (1 + factor); for example V = 10 and factor 0.2 give 12. This
            // happens before the area factor is checked, so a failure in the checks below returns
            // with the volume already scaled and the area untouched.
            interResult.QuantityUnit.Volume += interResult.QuantityUnit.Volume * sangs;

            // The area factor goes through the same three checks: present, a
            // DoublePropertyInstance, and within 0 to 1.
            var tmai = hd.Key.CommonProperties.FirstOrDefault(o => o.Key == "模扳倾斜挠度附加面积");

            if (tmai == null)
            {
                link.CalcException.Add(new CalcException("宿主没有发现‘模扳倾斜挠度附加面积’属性。"));

                return;
            }

            if (!(tmai is DoublePropertyInstance))
            {
                link.CalcException.Add(new CalcException("宿主的’模扳倾斜挠度附加面积‘属性 不是 0-1的‘double类型’"));

                return;
            }

            var ectmai = tmai as DoublePropertyInstance;

            if (ectmai.Value < 0 || ectmai.Value > 1)
            {
                link.CalcException.Add(new CalcException("宿主的’模扳倾斜挠度附加面积‘属性 超出 ‘0-1’ 范围"));

                return;
            }

            var sanmw = ectmai.Value;

            // Area becomes A × (1 + factor); for example A = 8 and factor 0.25 give 10.
            interResult.QuantityUnit.Area += interResult.QuantityUnit.Area * sanmw;

            // Whichever branch runs, the column volume ends at four times its value after the
            // scaling above.
            if (forQuantity == "柱子")
            {
                if (interResult.QuantityUnit.Volume < 0.25)
                {
                    // 0.125 / 0.5 is 0.25, so dividing by it multiplies by 4, and the difference
                    // equals -3 times the volume. For example, V=0.2 gives a difference of -0.6
                    // and a new V of 0.8.
                    var cha1 = interResult.QuantityUnit.Volume - interResult.QuantityUnit.Volume / (0.125 / 0.5);

                    interResult.QuantityUnit.Volume -= cha1;
                }
                else
                {
                    var cha2 = interResult.QuantityUnit.Volume - interResult.QuantityUnit.Volume / (0.125 / 0.5);

                    interResult.QuantityUnit.Volume -= cha2;
                }
            }

            // Rectangular beams need the element count entry; without it an error is logged and no
            // side area is computed.
            if (forQuantity == "矩形梁")
            {
                if (!interResult.Count.Keys.Contains("构件图元数量"))
                {
                    link.CalcException.Add(new CalcException("当前计算的结构没有包含构件图元数量，无法执行梁的侧模板面积计算。"));

                    return;
                }

                // Only floors lower than 3.6 get a side formwork area; for taller floors SideArea
                // keeps whatever value it had.
                if (hd.Floor.Height < 3.6)
                {
                    /*
                     * 构件长度：每跨长度，尺寸线间的净长
                        梁柱扣（sumBottom）：
                                Sigma（跨间梁与柱平面图形相交的长度）
                                a.若梁与柱不正交，以梁柱相交一侧为基准，找到梁方向上梁柱交点最远的线
                                b.若梁柱正交，以经过柱中线的垂线为基准

                        构件侧模板面积（sideArea） = 2*(h - 0.1) * (L-b/2)*置信度 + 2*h*(b/2)
                     */

                    var bottom = hd.Key.CommonProperties.FirstOrDefault(o => o.Key == "侧模底口宽度");
                    // The four formwork properties come from the host's common properties; all
                    // four must exist and, as checked next, all must be DoublePropertyInstance.
                    var mhear = hd.Key.CommonProperties.FirstOrDefault(o => o.Key == "侧模喇叭开口宽度差");
                    var bhour = hd.Key.CommonProperties.FirstOrDefault(o => o.Key == "侧模喇叭开口高度差");
                    var innerTop = hd.Key.CommonProperties.FirstOrDefault(o => o.Key == "梁内侧高度超出梁面净高");

                    if (bottom == null || mhear == null || bhour == null || innerTop == null)
                    {
                        link.CalcException.Add(new CalcException("模板类型没有发现计算梁侧模板面积所需要的属性。"));

                        return;
                    }

                    // Each &= clears the flag when that property has another type, so a single
                    // wrong type rejects all four.
                    bool allDoubleProp = true;

                    allDoubleProp &= bottom is DoublePropertyInstance;
                    allDoubleProp &= mhear is DoublePropertyInstance;
                    allDoubleProp &= bhour is DoublePropertyInstance;
                    allDoubleProp &= innerTop is DoublePropertyInstance;

                    if (!allDoubleProp)
                    {
                        link.CalcException.Add(new CalcException("模板类型内的计算梁侧模板面积所需要的属性存在类型错误。"));

                        return;
                    }

                    var ectBottom = bottom as DoublePropertyInstance;
                    var ectMhear = mhear as DoublePropertyInstance;
                    var ectBhour = bhour as DoublePropertyInstance;
                    var ectInnerTop = innerTop as DoublePropertyInstance;

                    // When both flare differences are zero the bottom width is reduced by 0.01;
                    // for example 0.30 becomes 0.29.
                    double noSaftyBottom = ectBottom.Value;

                    if (ectMhear.Value == 0 && ectBhour.Value == 0)
                    {
                        noSaftyBottom -= DEFAULTCALILIANG;
                    }

                    double noSaftyInnerTop = ectInnerTop.Value;

                    // Side area is computed only when the structure has exactly one element;
                    // otherwise SideArea is left as it was.
                    if (interResult.Count["构件图元数量"] == 1)
                    {
                        if (interResult.Count["构件图元数量"] == 1)
                        {
                            // The length is shortened by 0.01 only when the span is nonzero,
                            // exactly equals the current length and the link code is not "无名联系梁";
                            // for example a span and length of 6.0 give 5.99.
                            var length = interResult.QuantityUnit.Length;

                            var span = interResult.Parameters["集中标注跨度(m)"];

                            var linkBeamCode = interResult.Parameters["联梁编号"];

                            if (span != 0 && span == length && linkBeamCode != "无名联系梁")
                            {
                                interResult.QuantityUnit.Length -= DEFAULTCALILIANG;
                            }
                        }

                        // SideArea = 2(h − 0.1)(L − b/2)·confidence + 2h(b/2) replaces any earlier
                        // value, and the inner-top property's confidence scales only the first
                        // term. For h = 0.6, b = 0.3, L = 5 and confidence 1: 2·0.5·4.85 +
                        // 2·0.6·0.15 = 4.85 + 0.18 = 5.03.
                        var answerSideArea = 2 * (noSaftyInnerTop - 0.1) * (interResult.QuantityUnit.Length - (noSaftyBottom / 2)) * ectInnerTop.Confidence
                            + 2 * noSaftyInnerTop * (noSaftyBottom / 2);

                        interResult.QuantityUnit.SideArea = answerSideArea;
                    }
                }
            }
        }

        /// <summary>
        /// 扣线段
        /// </summary>
        /// <param name="options"></param>
        /// <param name="interResult"></param>
        /// <param name="subtype"></param>
        protected void DeductLineComponent(CalculatorOptions options, InterResult interResult, bool subtype)
        {
            // GetDeductComponents is overridable, so the subclass decides which components are
            // deducted here.
            var subList = GetDeductComponents(options);

            // Rows gathered here are attached to both Msg entries at the end, whichever branch
            // records them.
            List<object> subThings = new List<object>();

            double mainLength = interResult.QuantityUnit.Length;
            // Width and height are carried only when subtype is true; nothing below reduces them,
            // so writing them back restores the values read here.
            double mainWidth = subtype ? interResult.QuantityUnit.Width : double.MaxValue;
            double mainHeight = subtype ? interResult.QuantityUnit.Height : double.MaxValue;

            foreach (var curInstance in subList)
            {
                // Every component's length is subtracted before any test decides whether it gets a
                // row, including components later skipped by the hidden-width check.
                var subtractLength = curInstance.CalculateQuantity(QuantityType.Length);

                mainLength -= subtractLength;

                // With subtype false no rows are recorded, and the Msg entries receive an empty
                // list.
                if (subtype)
                {
                    var subtractHeight = curInstance.CalculateQuantity(QuantityType.Height);
                    var subtractWidth = curInstance.CalculateQuantity(QuantityType.Width);

                    // Because this starts at double.MinValue, a component that is not a
                    // ConstrustionModelInstance passes the first test below and always gets a row.
                    var lengthReal = double.MinValue;

                    var casthtest = curInstance as ConstrustionModelInstance;

                    if (casthtest != null)
                    {
                        // For construction instances the reference value is the height of the raw
                        // solid's bounding box.
                        var gen = casthtest.Instance.RawInstance().Solid();

                        lengthReal = gen.CalcBoundingBox().Height();
                    }

                    /*--
                     * 0.模板类型中声明的构件高度属性，若无，或构件高度属性无值，则调用底层高度计算器
                     *  1. 去除柱帽、柱墩后，宿主构件的宽度（短边）等于截面宽度
                     *  2. 去除柱帽、柱墩后，宿主构件的高度（长边）等于高度
                     */
                    if (subtractWidth >= lengthReal || subtractHeight >= lengthReal)
                    {
                        // A component is recorded when either its width or its height reaches that
                        // bounding height.
                        Dictionary<string, object> row = new Dictionary<string, object>();

                        row.Add("名称", curInstance.Name);
                        row.Add("扣减量", subtractLength);
                        row.Add("线性方向", "长");

                        subThings.Add(row);
                    }

                    /*--
                     *  3. 构件高度属性实际有值，则调用模板类型中声明的构件高度属性
                     */
                    else if (subtractWidth < lengthReal || subtractHeight < lengthReal)
                    {
                        // Reaching here means width and height are both below the bounding height;
                        // the Height calc of the "标准构件" custom calculator names the property whose
                        // value is read next.
                        var calcName = curInstance.Key.CustomCalculators.FirstOrDefault(o => o.TypeForQuantity == "标准构件");
                        var objName = calcName.Calcs.FirstOrDefault(o => o.QuantityUnit.Type == QuantityType.Height);
                        IPropertyInstance casttoobjName;
                        double? resultToobjName = 0;

                        // The value is looked up in common properties, then special properties,
                        // and "内边线长度" falls back to the host's current length; any other key
                        // throws a CalcException with empty text, which ends the whole deduction.
                        if (curInstance.Key.CommonProperties.FirstOrDefault(o => o.Key == objName.Key) != null)
                        {
                            casttoobjName = (IPropertyInstance)curInstance.Key.CommonProperties.First(o => o.Key == objName.Key);
                            // A Result that is not a double yields null, and the doubled
                            // comparison below is then false.
                            resultToobjName = casttoobjName.Result as double?;

                        }
                        else if (curInstance.Key.SpecialProperties.FirstOrDefault(o => o.Key == objName.Key) != null)
                        {
                            casttoobjName = (IPropertyInstance)curInstance.Key.SpecialProperties.First(o => o.Key == objName.Key);
                            resultToobjName = casttoobjName.Result as double?;

                        }
                        else if (objName.Key == "内边线长度")
                        {
                            resultToobjName = interResult.QuantityUnit.Length;
                        }
                        else
                        {
                            throw new CalcException("");
                        }

                        // The component is recorded when twice the value equals the deducted
                        // length exactly; for example 0.3 against a deduction of 0.6.
                        if (resultToobjName * 2 == subtractLength)
                        {
                            Dictionary<string, object> row = new Dictionary<string, object>();

                            row.Add("名称", curInstance.Name);
                            row.Add("扣减量", subtractLength);
                            row.Add("线性方向", "长");

                            subThings.Add(row);
                        }
                        else if (curInstance.Key.CommonProperties.FirstOrDefault(o => o.Key == "截面宽度") != null)
                        {
                            IPropertyInstance objInstance = (IPropertyInstance)curInstance.Key.CommonProperties.First(o => o.Key == "截面宽度");
                            // A hidden section width moves on to the next component without a row,
                            // though its length has already been subtracted.
                            if (curInstance.Key.CommonProperties.First(o => o.Key == "截面宽度").Visible == false)
                            {
                                continue;
                            }
                            double? resultToobjInstance = objInstance.Result as double?;

                            if (resultToobjInstance * 2 == subtractLength)
                            {
                                Dictionary<string, object> row = new Dictionary<string, object>();

                                row.Add("名称", curInstance.Name);
                                row.Add("扣减量", subtractLength);
                                row.Add("线性方向", "长");

                                subThings.Add(row);
                            }
                        }
                    }
                    else
                    {
                        // Reached only when neither comparison above holds, and such a component
                        // is recorded too.
                        Dictionary<string, object> row = new Dictionary<string, object>();

                        row.Add("名称", curInstance.Name);
                        row.Add("扣减量", subtractLength);
                        row.Add("线性方向", "长");

                        subThings.Add(row);
                    }
                }
            }

            // A length at or below zero clears the quantity to zero with type Length instead of
            // storing a negative length.
            if (mainLength <= 0)
            {
                var unwarning = false;

                if (latelyCenter != null)
                {
                    // latelyCenter is read as a DoublePropertyInstance, and only a value of
                    // exactly -1 suppresses the messages.
                    unwarning = ((DoublePropertyInstance)latelyCenter).Value == -1;
                }
                else
                {
                    unwarning = false;
                }

                if (unwarning)
                {
                    interResult.QuantityUnit.ClearToZero();
                    interResult.QuantityUnit.Type = QuantityType.Length;
                }
                else
                {
                    interResult.QuantityUnit.ClearToZero();
                    interResult.QuantityUnit.Type = QuantityType.Length;
                    interResult.QuantityUnit.Msg.Add("主体构件：" + options.HostModelInstance.Key.Name + options.HostModelInstance.Key.Code, subThings);
                    // Type was set just above, so the label ends with the name of
                    // QuantityType.Length.
                    interResult.QuantityUnit.Msg.Add("当前行（面积等于0）：" + options.LinkModelInstance.Key.Name + options.LinkModelInstance.Key.Code + interResult.QuantityUnit.Type.ToString(), subThings);
                }
            }
            else
            {
                // For a positive length the reduced length is stored, plus the width and height
                // read at the start when subtype is true.
                interResult.QuantityUnit.Length = mainLength;
                if (subtype)
                {
                    interResult.QuantityUnit.Width = mainWidth;
                    interResult.QuantityUnit.Height = mainHeight;
                }
                interResult.QuantityUnit.Type = QuantityType.Length;
                interResult.QuantityUnit.Msg.Add("主体构件：" + options.HostModelInstance.Key.Name + options.HostModelInstance.Key.Code, subThings);
                interResult.QuantityUnit.Msg.Add("当前行：" + options.LinkModelInstance.Key.Name + options.LinkModelInstance.Key.Code + interResult.QuantityUnit.Type.ToString(), subThings);
            }
        }

        /// <summary>
        /// 扣板实体
        /// </summary>
        /// <param name="options"></param>
        /// <param name="interResult"></param>
        protected void DeductBanHdSolid(CalculatorOptions options, InterResult interResult)
        {
            // The host and the deducted component each supply a B-rep generator; either may be
            // null, and that is tested only after the height comparison.
            var targetGen = options.HostModelInstance.Instance.BRepGenerator();
            var sourceGen = options.DaleSuccessDeductCompoentInstances.RawInstance.BRepGenerator();
            var sourceCompInstance = options.DaleSuccessDeductCompoentInstances;

            // When the host is taller than the deducted component an opening area is added first,
            // even if the volume step later finds a null generator.
            var own3dHeight = options.HostModelInstance.CalculateQuantity(QuantityType.Height);
            var sub3dHeight = sourceCompInstance.CalculateQuantity(QuantityType.Height);

            if (own3dHeight > sub3dHeight)
            {
                AddOpenTop(options, interResult, options.DaleSuccessDeductCompoentInstances.Instance.SolidGenerator().Result);
            }

            // A missing generator clears the whole quantity and types it as Volume.
            if (targetGen == null || sourceGen == null)
            {
                interResult.QuantityUnit.ClearToZero();
                interResult.QuantityUnit.Type = QuantityType.Volume;
                return;
            }

            // The source generator takes on the target's normal before intersecting; it keeps its
            // own raw instance, so the deducted component is intersected with the host.
            sourceGen.Normal = targetGen.Normal;

            // Intersects the component solid with the host solid at tolerance 0.0.
            var result = options.Service.RhinoDotNet.BrepUnion(new[] { sourceGen.SolidGenerator.Result}, new[] { targetGen.SolidGenerator.Result }, BooleanOperationsType.Intersect, 0.0);

            // The return inside the loop means only the first resulting brep counts, and its
            // bounding-box volume, not the solid's own volume, is subtracted; an empty result
            // leaves the volume unchanged.
            foreach (var curBrep in result)
            {
                interResult.QuantityUnit.Volume -= curBrep.CalcBoundingBox().Volume();

                return;
            }

            return;
        }

        /// <summary>
        /// 添加开口数据
        /// </summary>
        /// <param name="options"></param>
        /// <param name="interResult"></param>
        /// <param name="subSolid"></param>
        protected void AddOpenTop(CalculatorOptions options, InterResult interResult, ISolid subSolid)
        {
            // GetSideFaces returns faces matching the longest plane section; faces[0] and faces[1]
            // below need at least two of them.
            var faces = GetSideFaces(options.Solid, subSolid.XYPlane());

            // The +5 and −10 normal terms net to an offset of −5 times the normal; with normal
            // (0,0,1) and inner point (1,2,3) the point is (1,2,−2).
            var face1Point1 = subSolid.Normal() * 5 + faces[0].CalcInnerPoint() - subSolid.Normal() * 10;

            var face2Point1 = subSolid.Normal() * 5 + faces[1].CalcInnerPoint() - subSolid.Normal() * 10;

            // Both points carry the same offset, so the direction is just the difference between
            // the two faces' inner points.
            var lineDirection = face2Point1 - face1Point1;

            // Coincident points give no direction; an error with empty text is logged on the
            // service and no area is added.
            if (lineDirection.Length() == 0)
            {
                options.Service.AddErrors("", new CalcException(""));
                return;
            }

            // The area is the length of plane normal × direction, times the first face's area,
            // times 100; for a cross length of 0.3 and a face area of 2, SideArea grows by 60.
            var area = (subSolid.XYPlane().Normal.CrossProduct(lineDirection)).Length() * faces[0].CalcArea() * 100;

            interResult.QuantityUnit.SideArea += area;

            return;
        }

        /// <summary>
        /// 倒扣
        /// </summary>
        /// <param name="options"></param>
        /// <param name="interResult"></param>
        protected void DeductBan(CalculatorOptions options, InterResult interResult)
        {
            // Null Curves throws; LastCurves is used without a null test.
            if (options.Curves == null)
            {
                throw new CalcException("");
            }

            // Every pairing of a current curve with a previous curve contributes, so m and n
            // curves give m × n additions to SideArea.
            foreach (var curBrep in options.Curves)
            {
                foreach (var preBrep in options.LastCurves)
                {
                    // The current curve becomes a network surface and the previous curve a planar
                    // surface, which is wrapped again as a network surface; the first is then
                    // projected onto the second.
                    var surface = options.Service.RhinoDotNet.CreateCurveNetworkSrf(new[] { curBrep });

                    var pBrep = options.Service.RhinoDotNet.CreatePlanarSrf(new[] { preBrep as BriraLin.RvtWrapper.Core.DB.ICurve });

                    var currPbrep = options.Service.RhinoDotNet.CreateCurveNetworkSrf(new[] { pBrep });

                    var planBrep = options.Service.RhinoDotNet.RhinoProject(surface, currPbrep);

                    // calcSum restarts at zero for each curve pair.
                    var calcSum = 0.0;

                    foreach (var pH in planBrep)
                    {
                        // Each projected piece is intersected with the model instance's solid at
                        // tolerance 1.
                        var subSolid = options.Service.RhinoDotNet.BrepUnion(new[] {pH}, new []{ options.ModelInstance.Instance.SolidGenerator().Result}, BooleanOperationsType.Intersect, 1);

                        if (subSolid != null && subSolid.Count > 0)
                        {
                            // A piece contributes the summed heights of the bounding boxes, built
                            // with options (true, true, false), of its intersection results.
                            var sumOpenSide = subSolid?.Sum(o => o.CalcBoundingBoxByOption(true, true, false).Height()) ?? 0;

                            calcSum += sumOpenSide;
                        }
                    }

                    interResult.QuantityUnit.SideArea += calcSum;
                }
            }

            return;
        }

        #endregion

        #region Repair Functions

        /// <summary>
        /// Makes two passes over the solid's faces: the first finds the largest section length
        /// against the plane, and the second keeps the side faces whose outer boundary matches that
        /// length.
        /// </summary>
        private IList<IFace> GetSideFaces(ISolid solid, SolidPlane curve)
        {
            // maxLength stays 0 when no face returns an intersection, and the second pass then
            // keeps only side faces whose boundary is shorter than 0.01.
            var maxLength = 0.0;

            foreach (var face in solid.Faces)
            {
                var length = 0.0;

                // Uses the options property here, not a parameter, and intersects with tolerance
                // 0.
                var intersections = options.Service.RhinoDotNet.BrepUnion(new[] { face }, new[] { curve }, BooleanOperationsType.Intersect, 0);

                if (intersections != null)
                {
                    foreach (var subItem in intersections)
                    {
                        // A face's section length is the sum of the bounding-box heights of its
                        // intersection pieces.
                        length += subItem.CalcBoundingBoxByOption(true, true, false).Height();
                    }

                    // Same as length > maxLength, so maxLength ends as the largest section length
                    // of any face.
                    if ((maxLength - length) < 0)
                    {
                        maxLength = length;
                    }
                }
            }

            var faces = new List<IFace>();

            foreach (var face in solid.Faces)
            {
                // Top and bottom faces are excluded; with maxLength 4.0 a boundary of 4.005 passes
                // and 4.02 does not. The list may hold fewer than two faces.
                if (face.CalcDFaceResult() != IDFace.Top && face.CalcDFaceResult() != IDFace.Bottom && Math.Abs(face.CalcOuterBoundary().CalcLength() - maxLength) < DEFAULTCALILIANG)
                {
                    faces.Add(face);
                }
            }

            return faces;
        }
        #endregion
    }
}
