/*
 * Maps an element exported under the "T" key onto TranslateProperty, using one length measured
 * from body points and four dimensions read as millimetres. Each number is turned into text, with
 * NaN replaced by a fallback. Several fields reuse the same value, so a change to one source
 * affects every field built from it.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.部件, "T")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieTAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Only points whose Y lies within 0.1 of 1000 are kept; the one with the largest X is
            // taken and that X is converted. When no point matches, FirstOrDefault yields 0 rather
            // than NaN, so TToplen and TBbttoplen become "0" in that case too.
            double toplen =
             f.GetBodyPointAndMinZFacePoints()
                 .ToEnumerable()
                 .Cast<Def.XYZ>()
                 .Where(xyz => Math.Abs(xyz.Y - 1000) < 0.1)
                 .OrderByDescending(xyz => xyz.X)
                 .Select(xyz => Toolkit.ConvertFootToMillimeter(xyz.X))
                 .FirstOrDefault();

            // The itemlen value feeds five fields: TItemlen, TItemtop, TBbtilelong, TIteminlen and
            // TBbtinlen.
            double itemlen = f.GetParameters("T构件宽度", p => Toolkit.ConvertFootToMillimeter(p as double?));
            // A NaN thickness falls back to the text "19.05" rather than null, in both TItemthick
            // and TBbtthick.
            double itemthick = f.GetParameters("T构件厚度", p => Toolkit.ConvertFootToMillimeter(p as double?));
            double itemheight = f.GetParameters("T构件高度", p => Toolkit.ConvertFootToMillimeter(p as double?));
            double bbloff = f.GetParameters("边板离地偏移", p => Toolkit.ConvertFootToMillimeter(p as double?));

            // TBbttile is always "0". TBbtinlen_1 is converted and turned into text with no NaN
            // check, unlike the other numeric fields.
            return new TranslateProperty
            {
                TToplen = double.IsNaN(toplen) ? "0" : toplen.ToString(),
                TItemlen = double.IsNaN(itemlen) ? null : itemlen.ToString(),
                TItemthick = double.IsNaN(itemthick) ? "19.05" : itemthick.ToString(),
                TItemheight = double.IsNaN(itemheight) ? null : itemheight.ToString(),
                TItemtop = double.IsNaN(itemlen) ? null : itemlen.ToString(),
                TBbttoplen = double.IsNaN(toplen) ? "0" : toplen.ToString(),
                TBbtilelong = double.IsNaN(itemlen) ? null : itemlen.ToString(),
                TBbtthick = double.IsNaN(itemthick) ? "19.05" : itemthick.ToString(),
                TBbtheight = double.IsNaN(itemheight) ? null : itemheight.ToString(),
                TBbttile = "0",
                TBbbloff = double.IsNaN(bbloff) ? null : bbloff.ToString(),
                TIteminlen = double.IsNaN(itemlen) ? null : itemlen.ToString(),
                TBbtinlen =! double.IsNaN(itemlen) ? itemlen.ToString() : null,
                TBbtinlen_1=f.GetParameters("腿灰板内侧长度",p=>Toolkit.ConvertFootToMillimeter(p as double?)).ToString(),
            };
        }
        public TaiJieTAdapter() { }
    }
}
