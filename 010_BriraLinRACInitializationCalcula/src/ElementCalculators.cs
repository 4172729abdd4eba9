/*
 * Bundles initialization calculators, each a separate export of IInitializationCalculator keyed by
 * the short code in its export attribute. The NonShared policy makes each import get a fresh
 * instance. Each Calculate reads its inputs from the CalculatorOptions it is given, converts raw
 * element values through CalculatorConversionHelper, and wraps one number or string in an
 * InterResult. The calculators share no state. Most derive a size from the element's volume
 * parameter, bounding box or faces, while others combine parameter values or parse text.
 * CountSumCalculator also writes its result back to the model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.RevitUtilities;
using DbObject = BriraLin.RvtWrapper.Core.DB.IDocument;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// Serves only as a container for the nested calculator classes; it has no members of its own.
    /// </summary>
    internal class ElementCalculators
    {
        /// <summary>
        /// Returns the element's depth, preferring a value derived from the volume parameter over
        /// the stored depth.
        /// </summary>
        [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.NONE, "JMXZ")]
        [PartCreationPolicyAttribute(CreationPolicy.NonShared)]
        public class SectionDepthCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions c)
            {
                double d = CalculatorConversionHelper.to_double(c.element_d).value();
                double l = CalculatorConversionHelper.to_double(c.element_c).value();
                double m = CalculatorConversionHelper.to_double(c.element_w).value();
                // The volume comes from the element's built-in geometry volume parameter, looked
                // up by its internal name through the name provider.
                double n = c.element_p.get_double_prm(InternalParamNameProvider.Instance()[BuiltInParam.GEOM_VOLUME]);
                // Volumes below 1e-10 count as absent, and the stored depth is kept. Otherwise
                // depth is volume divided by width and then by length, so volume 6, width 2 and
                // length 3 give 1. A zero width or length with a real volume gives infinity under
                // double division rather than an exception.
                if(n >= Math.Pow(10, -10))
                {
                    d = n / m / l;
                }
                
                return new InterResult(CalculatorConversionHelper.to_inter_value(d));
            }
        }

        /// <summary>
        /// Uses the same volume-based derivation as the depth calculator, but solves for width from
        /// depth and length.
        /// </summary>
        [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.NONE, "B")]
        [PartCreationPolicyAttribute(CreationPolicy.NonShared)]
        public class WidthCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions c)
            {
                double b = CalculatorConversionHelper.to_double(c.element_w).value();
                double d = CalculatorConversionHelper.to_double(c.element_d).value();
                double l = CalculatorConversionHelper.to_double(c.element_c).value();
                double n = c.element_p.get_double_prm(InternalParamNameProvider.Instance()[BuiltInParam.GEOM_VOLUME]);
                // Below the threshold, the width value read from element_w is returned unchanged.
                if(n >= Math.Pow(10, -10))
                {
                    b = n / d / l;
                }

                return new InterResult(CalculatorConversionHelper.to_inter_value(b));
            }
        }

        /// <summary>
        /// Solves for height from volume, width and length, and falls back to the element_d value
        /// when no volume is recorded.
        /// </summary>
        [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.NONE, "H")]
        [PartCreationPolicyAttribute(CreationPolicy.NonShared)]
        public class HeightCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions c)
            {
                double d = CalculatorConversionHelper.to_double(c.element_d).value();
                double b = CalculatorConversionHelper.to_double(c.element_w).value();
                double l = CalculatorConversionHelper.to_double(c.element_c).value();
                double n = c.element_p.get_double_prm(InternalParamNameProvider.Instance()[BuiltInParam.GEOM_VOLUME]);
                if(n >= Math.Pow(10, -10))
                {
                    d = n / b / l;
                }

                return new InterResult(CalculatorConversionHelper.to_inter_value(d));
            }
        }

        /// <summary>
        /// Computes the total area of a set of holes, passing count, radii, thickness and shape to
        /// HoleInfo.
        /// </summary>
        [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.NONE, "R")]
        [PartCreationPolicyAttribute(CreationPolicy.NonShared)]
        public class HoleAreaCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions c)
            {
                var q = CalculatorConversionHelper.to_int(c.element_q).value();
                double r = CalculatorConversionHelper.to_double(c.element_r).value();
                double R = CalculatorConversionHelper.to_double(c.element_R).value();
                double t = CalculatorConversionHelper.to_double(c.element_t).value();
                // element_S is read twice. As an integer it selects the shape, and as a double it
                // supplies the S size, which falls back to the thickness t when it does not
                // convert.
                var shape = CalculatorConversionHelper.to_int(c.element_S).value();
                double S = CalculatorConversionHelper.to_double(c.element_S).valid() ? CalculatorConversionHelper.to_double(c.element_S).value() : t;
                var his = new HoleInfo(shape, r, R, S, t);
                // The hole count q goes to the total-area method, which combines it with the
                // per-hole sizes held by HoleInfo.
                var t_result = his.calcultateTotalArea(q);

                return new InterResult(CalculatorConversionHelper.to_inter_value(t_result));
            }
        }

        /// <summary>
        /// Reports the largest of several size measures as a single value.
        /// </summary>
        [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.NONE, "YXMS")]
        [PartCreationPolicyAttribute(CreationPolicy.NonShared)]
        public class MaxDimensionCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions c)
            {
                double delta = CalculatorHelpers.get_zoom_v3_len(c.element_DW);
                // A missing radius, height or second radius defaults to 0, so an absent value adds
                // only 0 to the comparison.
                double r = CalculatorConversionHelper.to_double(c.element_R).valid() ? CalculatorConversionHelper.to_double(c.element_R).value() : 0;
                double h = CalculatorConversionHelper.to_double(c.element_H).valid() ? CalculatorConversionHelper.to_double(c.element_H).value() : 0;
                double r2 = CalculatorConversionHelper.to_double(c.element_R2).valid() ? CalculatorConversionHelper.to_double(c.element_R2).value() : 0;
                // For example, a length of 2.5 with R2 0, R 1.2 and H 3 gives 3.
                delta = Math.Max(Math.Max(Math.Max(delta, r2), r), h);
                return new InterResult(CalculatorConversionHelper.to_inter_value(delta));
            }
        }

        /// <summary>
        /// Returns the area of the element's largest face.
        /// </summary>
        [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.NONE, "U")]
        [PartCreationPolicyAttribute(CreationPolicy.NonShared)]
        public class MaxFaceAreaCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions c)
            {
                // LINQ Max over an empty sequence of doubles throws InvalidOperationException, so
                // an element without faces fails here rather than returning 0.
                double d = c.element_p.faces.Select(i=>i.area).Max();


                return new InterResult(CalculatorConversionHelper.to_inter_value(d));
            }
        }

        /// <summary>
        /// Adds a required count to up to four optional ones.
        /// </summary>
        [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.NONE, "Sm")]
        [PartCreationPolicyAttribute(CreationPolicy.NonShared)]
        public class CountSumCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions c)
            {
                // element_j is converted without a validity check, unlike the optional counts
                // below, which fall back to 0.
                double j = CalculatorConversionHelper.to_int(c.element_j).value();
                double j1 = CalculatorConversionHelper.to_int(c.element_j1).valid() ? CalculatorConversionHelper.to_int(c.element_j1).value() : 0;
                double j2 = CalculatorConversionHelper.to_int(c.element_j2).valid() ? CalculatorConversionHelper.to_int(c.element_j2).value() : 0;
                double j3 = CalculatorConversionHelper.to_int(c.element_j3).valid() ? CalculatorConversionHelper.to_int(c.element_j3).value() : 0;
                double j4 = CalculatorConversionHelper.to_int(c.element_j4).valid() ? CalculatorConversionHelper.to_int(c.element_j4).value() : 0;
                // For example, j 4 and j1 2 with the rest missing give 6.
                double res = j + j1 + j2 + j3 + j4;
                // Besides returning the sum, this writes it onto the footprint associated with the
                // element, so running the calculator changes the model.
                c.element_p.GetAssociatedFootprint().set_int_prm(InternalParamNameProvider.Instance()[BuiltInParam.ROOM_AREA], res);
                return new InterResult(CalculatorConversionHelper.to_inter_value(res));
            }
        }

        /// <summary>
        /// Starts from the largest face area and subtracts the volume of the element's bounding box
        /// shifted by one unit on every axis.
        /// </summary>
        [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.NONE, "SC")]
        [PartCreationPolicyAttribute(CreationPolicy.NonShared)]
        public class NetFaceAreaCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions c)
            {
                var area = c.element_p.faces.Select(face => face.area).Max();
                area -= (new Box3(c.element_p.bbox.min + new Vector3(1, 1, 1),
                                  c.element_p.bbox.max + new Vector3(1, 1, 1))).volume();
                return new InterResult(CalculatorConversionHelper.to_inter_value(area));
            }
        }

        /// <summary>
        /// Returns the larger of the largest face area and an area parsed from the element_DD text.
        /// </summary>
        [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.NONE, "DD")]
        [PartCreationPolicyAttribute(CreationPolicy.NonShared)]
        public class OpeningAreaCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions c)
            {
                var area = c.element_p.faces.Select(face => face.area).Max();

                var DD = CalculatorConversionHelper.to_string(c.element_DD).value();
                // The first pattern needs two digit runs, then a decimal number and a specific
                // trailing character. The second pattern keeps only the two digit runs, each
                // bounded by non-digits, and accepts any text after them.
                var pattern1 = @"\D(?<D>\d+)\D(?<R>\d+)\D.*?(?<S>[\d.]+).*?窗";
                var pattern2 = @"\D(?<D>\d+)\D(?<R>\d+)\D.*";
                System.Collections.Generic.IDictionary<string, string> dct = null;
                // If the stricter pattern yields no parts, the looser one is tried, so names
                // without the trailing character can still supply D and R.
                if(!(dct = DD.getParts(pattern1)).hasAny())
                {
                    dct = DD.getParts(pattern2);
                }

                // D and R are multiplied and the product is scaled down by 1,000,000. For example,
                // C1500X1800A fails the first pattern, matches the second with D 1500 and R 1800,
                // and gives 2.7. That value wins only if it exceeds the face area.
                if(dct.ContainsKey("D") && dct.ContainsKey("R"))
                    area = Math.Max(CalculatorConversionHelper.to_double(dct["D"]).value() * CalculatorConversionHelper.to_double(dct["R"]).value() / 1000000, area);

                return new InterResult(CalculatorConversionHelper.to_inter_value(area));
            }
        }

        /// <summary>
        /// Joins up to three number strings with semicolons.
        /// </summary>
        [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.NONE, "SSBH")]
        [PartCreationPolicyAttribute(CreationPolicy.NonShared)]
        public class NumberListCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions c)
            {
                var fbh = CalculatorConversionHelper.to_string(c.element_fbh).value();
                var fbh11 = CalculatorConversionHelper.to_string(c.element_fbh1).value();
                var fbh22 = CalculatorConversionHelper.to_string(c.element_fbh2).value();
                // Optional parts are appended only when they have content. So fbh "A", an empty
                // fbh1 and fbh2 "C" give "A;C" with no empty slot.
                if(fbh11.hasAny())
                    fbh += ";" + fbh11;
                if(fbh22.hasAny())
                    fbh += ";" + fbh22;
                return new InterResult(CalculatorConversionHelper.to_inter_value(fbh));
            }
        }

        /// <summary>
        /// Returns the highest z of the element's bounding box as its top elevation.
        /// </summary>
        [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.NONE, "SGWZ")]
        [PartCreationPolicyAttribute(CreationPolicy.NonShared)]
        public class TopElevationCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions c)
            {
                var height = c.element_p.bbox.max.z;
                return new InterResult(CalculatorConversionHelper.to_inter_value(height));
            }
        }


        /// <summary>
        /// Returns the volume of the element's bounding box rather than of its solid.
        /// </summary>
        [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.NONE, "SGCL")]
        [PartCreationPolicyAttribute(CreationPolicy.NonShared)]
        public class BoundingVolumeCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions c)
            {
                var vol = c.element_p.bbox.volume();
                return new InterResult(CalculatorConversionHelper.to_inter_value(vol));
            }
        }

        /// <summary>
        /// Passes the element_QT text through unchanged as a string result.
        /// </summary>
        [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.NONE, "QT")]
        [PartCreationPolicyAttribute(CreationPolicy.NonShared)]
        public class QuestTaskCalculator : BaseCalculator, IInitializationCalculator
        {
            public InterResult Calculate(CalculatorOptions c)
            {
                var questTask = CalculatorConversionHelper.to_string(c.element_QT).value();
                return new InterResult(CalculatorConversionHelper.to_inter_value(questTask));
            }
        }
    }
}
