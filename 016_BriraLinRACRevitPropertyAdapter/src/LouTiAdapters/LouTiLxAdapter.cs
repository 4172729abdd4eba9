/*
 * Translates a stairs element by first writing one extra property on it, then returning the shared
 * base translation. Each run's style text is joined with "&" and stored under
 * "TreadnosingProfile". Exported for ComponentType.LouTiLX under key "LX", with a new instance per
 * import.
 */
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.RevitPropertyAdapter;
using BriraLin.RvtWrapper;

namespace BriraLin.RAC.RevitPropertyAdapter.LouTiAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LouTiLX, "LX")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiLxAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        public TranslateProperty GetComponentProp(IElement f)
        {
            // The as-cast gives null for a non-stairs element, so f must be an IStairs for the
            // next call to work.
            IStairs element = f as IStairs;
            var runs = element.GetStairsRuns();
            // Aggregate has no seed, so at least one run is required; styles A, B, C in run order
            // give "A&B&C".
            var joinedStyles = runs
                .Select(id => (IStairsRun)element.Document.GetElement(id))
                .Select(run => run.StairsRunStyle)
                .Select(style => style.ToString())
                .Aggregate((str1, str2) => str1 + "&" + str2);

            // Set before the base call, so the value is already on the element when the base
            // translation runs.
            element.SetProperty("TreadnosingProfile", joinedStyles);

            return base.GetComponentProp(f);
        }

        #endregion
    }
}
