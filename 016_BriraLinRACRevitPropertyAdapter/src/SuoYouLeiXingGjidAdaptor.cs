/*
 * Reports an element's numeric id as a string under the GJID property name. It is exported as an
 * IRevitPropertyAdapter for ComponentType.GongVi with key "GJID". NonShared creation gives each
 * import its own instance, so an id whose Value is 12345 yields "12345".
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>
    /// 构件ID
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.GongVi, "GJID")]
    public class SuoYouLeiXingGjidAdaptor : BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            return new TranslateProperty
            {
                ComponentName = f.Name,
                PropertyName = TranConstants.GJID,
                PropertyValue = f.Id.Value.ToString(),
                ShowName = "构件ID"
            };
        }
    }
}
