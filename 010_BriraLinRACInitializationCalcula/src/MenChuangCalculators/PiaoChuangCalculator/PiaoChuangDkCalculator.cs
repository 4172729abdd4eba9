/*
 * Builds the result for a DK skylight component. In smart net-size mode its width and height come
 * from a trial geometry run instead of from the base calculation. Faces of the wrapped element are
 * gathered first and ordered by Curve.Area.Z. In smart mode the DingKongChuang is calculated at
 * 1000 by 1000. Its BeiBanXianData lists then adjust the width, fixed margins are removed, and
 * inner CalculatorOptions are queued for the matching ids. The geometry is calculated again with
 * the final sizes, and the DkHdmjltgs flag is echoed last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.RvtWrapper.Core.DB;
using IFace = BriraLin.RAC.Core.DB.DbFace;


namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators.PiaoChuangCalculator
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.PiaoChuang, "DK")]
    public class PiaoChuangDkCalculator : PiaoChuangCalculatorBase, IInitializationCalculator
    {
        #region IInitializationCalculator Members
        /// <summary>
        ///     计算构件
        /// </summary>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            var result = new InterResult();
            var dk = new DingKongChuang();
            var cgst = Convert.ToDouble(c.GetPropertyValue(PropertyType.Cgst, enCoverMode.InheritAlways));

            // If the wrapper is neither kind, or is an atom wrapper without faces that is not also
            // a container, the list stays empty and the no-face branches below are used.
            var faceList = new List<IFace>();
            if (c.RvtWrapperObj is IAtomDbWrapper && (c.RvtWrapperObj as IAtomDbWrapper).Faces.Count > 0)
            {
                faceList = (c.RvtWrapperObj as IAtomDbWrapper).Faces;
            }
            else if (c.RvtWrapperObj is IContainerDbWrapper)
                faceList = (c.RvtWrapperObj as IContainerDbWrapper).FaceOf;

            // ToList builds a new list, so the wrapper's own face list is not reordered. Sorting
            // is ascending by Curve.Area.Z.
            if (faceList.Count > 0)
                faceList = (from o in (faceList)
                            orderby (o.Curve.Area.Z)
                            select o).ToList();

            dk.Host = c.Host;
            // Null values become 0 through Convert. These values are overwritten later in smart
            // mode.
            dk.Kuandu = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangDk.DkKd, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangDk.DkKd, dk.Kuandu);
            dk.Gaodu = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangDk.DkGd, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangDk.DkGd, dk.Gaodu);
            dk.DkCxfs = Convert.ToInt32(c.GetPropertyValue(PropertyType.PiaoChuangDk.DkCxfs, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangDk.DkCxfs, dk.DkCxfs);
            // The DkMinmj property is stored in Maxmj and echoed back under the DkMinmj result
            // key.
            dk.Maxmj = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangDk.DkMinmj, enCoverMode.InheritAlways));

            string dkType = c.GetPropertyValue(PropertyType.PiaoChuangDk.DkType, enCoverMode.InheritAlways) as string;

            // The first named type maps to 1 and the second to 2. Anything else, including a null
            // from a non-string value, maps to 3.
            switch (dkType)
            {
                case "上悬顶窗":
                    dk.DkNumType = 1;
                    break;
                case "下悬顶窗":
                    dk.DkNumType = 2;
                    break;
                default:
                    dk.DkNumType = 3;
                    break;
            }

            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangDk.DkNumType, dk.DkNumType);

            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangDk.DkMinmj, dk.Maxmj);

            // Cgst goes in as a fixed property, while the size values above go in as dynamic
            // result properties.
            result.AppendFixedProp(PropertyType.Cgst, cgst);

            //智能计算净尺寸
            if (c.GetPropertyValue(PropertyType.JCSXJCCCHJG, result) != null && true.Equals(c.GetPropertyValue(PropertyType.JCSXJCCC, result)))
            {
                // Smart mode sets Id to 1 for this whole block, and it is reset to 0 at the
                // block's end. This branch does not call base.Calculate.
                c.Id = 1;
                // A trial run at 1000 by 1000 fills dk.BeiBanXianData, which the width adjustment
                // below depends on.
                dk.Kuandu = dk.Gaodu = 1000;
                result = dk.Calculate(result);

                // With faces, the length list is offset by the widest face. Without faces, both
                // the length and width lists are subtracted.
                if (faceList.Count > 0)
                {
                    if (dk.BeiBanXianData.BanXianLengthList != null &&
                        dk.BeiBanXianData.BanXianLengthList.Any())
                    {
                        // faceList is non-empty here, so Max cannot throw on an empty sequence.
                        double maxFaceLength = faceList.Max(i => i.Curve.Area.X);
                        // Only the first entry of each inner list counts, and an empty inner list
                        // adds 0.
                        double maxLength = (from item in dk.BeiBanXianData.BanXianLengthList
                                            select item.FirstOrDefault()).Sum();
                        // Example: firsts 300 and 200 sum to 500, and face X values 900 and 1200
                        // give 1200. The width becomes 1000 - 500 + 1200 = 1700, and then 1580
                        // after the 120 margin below.
                        dk.Kuandu = dk.Kuandu - maxLength + maxFaceLength;
                    }
                }
                else
                {
                    // Example without faces: length firsts sum to 400 and width firsts sum to 100.
                    // The width becomes 1000 - 400 - 100 = 500, and then 380 after the margin.
                    if (dk.BeiBanXianData.BanXianLengthList != null &&
                        dk.BeiBanXianData.BanXianLengthList.Any())
                    {
                        double maxLength = (from item in dk.BeiBanXianData.BanXianLengthList
                                            select item.FirstOrDefault()).Sum();
                        dk.Kuandu = dk.Kuandu - maxLength;
                    }

                    if (dk.BeiBanXianData.BanXianWitdhList != null &&
                        dk.BeiBanXianData.BanXianWitdhList.Any())
                    {
                        double maxLength = (from item in dk.BeiBanXianData.BanXianWitdhList
                                            select item.FirstOrDefault()).Sum();
                        dk.Kuandu = dk.Kuandu - maxLength;
                    }
                }

                // Fixed margins are applied after the list adjustment: 80 off the height (1000
                // becomes 920) and 120 off the width.
                dk.Gaodu = dk.Gaodu - 80;
                dk.Kuandu = dk.Kuandu - 120;

                // With faces, ids come only from BanXianLengthTypeDic, keyed by each face's Kbh.
                // Without faces, every id in both the length and width dictionaries is queued.
                if (faceList.Count > 0)
                {
                    var ids = new List<string>();
                    foreach (var face in faceList)
                    {

                        // Faces whose key is absent from the dictionary add nothing. Two faces
                        // with the same key queue the same ids twice.
                        int key = Convert.ToInt32(face.Kbh);
                        if (dk.BeiBanXianData.BanXianLengthTypeDic.TryGetValue(key, out ids))
                        {
                            foreach (string id in ids)
                            {
                                // Each inner option shares this host and the PiaoChuangDk3.Uid
                                // entry of this property source, and differs only by id.
                                c.InnerCalculatorOptions.Add(
                                    new CalculatorOptions(c.Host, c.PropertySource[PropertyType.PiaoChuangDk3.Uid], id));
                            }
                        }
                    }
                }
                else
                {
                    foreach (var dic in dk.BeiBanXianData.BanXianLengthTypeDic)
                    {
                        var ids = dic.Value;
                        foreach (string id in ids)
                        {
                            c.InnerCalculatorOptions.Add(
                                new CalculatorOptions(c.Host, c.PropertySource[PropertyType.PiaoChuangDk3.Uid], id));
                        }
                    }

                    foreach (var dic in dk.BeiBanXianData.BanXianWitdhTypeDic)
                    {
                        var ids = dic.Value;
                        foreach (string id in ids)
                        {
                            c.InnerCalculatorOptions.Add(
                                new CalculatorOptions(c.Host, c.PropertySource[PropertyType.PiaoChuangDk3.Uid], id));
                        }
                    }
                }
                c.Id = 0;
            }
            else
                base.Calculate(c);

            //读取零时参数
            if (c.GetPropertyValue(PropertyType.PiaoChuangDk.DkInnerlIntObject.DesignApp, enCoverMode.InheritAlways) as string != null)
                dk.DesignApp = c.GetPropertyValue(PropertyType.PiaoChuangDk.DkInnerlIntObject.DesignApp,
                    enCoverMode.InheritAlways) as string;

            // This second geometry run uses the adjusted sizes, and in plain mode it is the only
            // run. It happens after DesignApp may have been set.
            result = dk.Calculate(result);

            if (c.GetPropertyValue(PropertyType.PiaoChuangDk.DkHdmjltgs, enCoverMode.InheritAlways) != null)
            {
                // This is read after the geometry run, so the flag only reaches the result through
                // the append below. A null property leaves IsHdmjltgs at its current value.
                dk.IsHdmjltgs = (bool)c.GetPropertyValue(PropertyType.PiaoChuangDk.DkHdmjltgs, enCoverMode.InheritAlways);
            }

            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangDk.DkHdmjltgs, dk.IsHdmjltgs);

            return result;
        }
        #endregion
    }
}
